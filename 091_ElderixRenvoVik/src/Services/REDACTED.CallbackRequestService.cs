/*
 * Keeps callback requests consistent after a restart and saves callback requests that arrive over
 * the service bus. Initialize first audits requests left InProgress, unless a media server of type
 * ElderixSipTrunk2 is found. It then subscribes a handler that inserts or updates each incoming
 * request through CallbackController and replies. The audit is serialized by a lock on mSync, so
 * concurrent audit calls wait up to ten seconds and then fail.
 */
using System;
using System.Linq;
using System.Threading;
using MassTransit;
using Elderix.RenvoVik.Models.EntityFramework;
using Ninject;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Elderix.RenvoVik.Services
{
    public class CallbackRequestService : ICallbackRequestService, IInitializable
    {
        private readonly IConfiguration mConfiguration;
        private readonly IObservableEntityCache mEntityCache;
        private readonly IServiceBus mServiceBus;
        private readonly ISecurity mSecurity;
        /// <summary>
        /// Guards AuditInProgressCallbackRequests only; SubmitCallbackRequest does not take it.
        /// </summary>
        private readonly object mSync;

        public CallbackRequestService(IConfiguration configuration, IServiceBus serviceBus, IObservableEntityCache entityCache, ISecurity security)
        {
            mConfiguration = configuration;
            mEntityCache = entityCache;
            mServiceBus = serviceBus;
            mSecurity = security;
            mSync = new object();
        }

        public void Initialize()
        {
            Logger.Log(this, Level.Info, "Initializing callback request service");

            // Audit errors are logged and swallowed here, so the service bus subscription below is
            // still made even if the audit fails.
            try
            {
                // Audit CallBackRequests that are InProgress
                // Reset them to NewRequests as we have just restarted the SDK
                // and the call is no longer active
                var mediaServers = mEntityCache.GetDevices<MediaServerBase>(m => m.MediaServerType == NodeTypes.ElderixSipTrunk2);
                // A null or empty device list both count as no such server.
                if (mediaServers == null || !mediaServers.Any())
                {
                    AuditInProgressCallbackRequests();
                }
                else
                {
                    Logger.Log(this, Level.Info, "Skipping Auditing On Start up - Found SIP MediaServer - RourtingMediaService will Request the Audit.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            // Subscribe to service bus
            mServiceBus.SubscribeContextHandler<SaveCallbackRequest>(
                msg =>
                {
                    SubmitCallbackRequest(msg);
                });
        }

        /// <summary>
        /// Returns how many requests were reset. It throws TimeoutException, after logging, when
        /// the lock is not obtained within 10000 ms.
        /// </summary>
        public int AuditInProgressCallbackRequests()
        {
            int cbrAuditedCount = 0;
            var acquiredLock = false;
            try
            {
                // acquiredLock becomes true only if the lock was entered, and the finally block
                // releases it only in that case.
                Monitor.TryEnter(mSync, 10000, ref acquiredLock);
                if (acquiredLock)
                {
                    // Read all sites
                    var sites = mEntityCache.GetDevices<Sites>(null);

                    // One context and controller serve all sites and are disposed when the audit
                    // ends.
                    using (var context = new ZENVAFENDataEntities())
                    {
                        // Start fresh each time thru
                        var callbackController = new Controllers.CallbackController(context, mConfiguration, mSecurity, mEntityCache, this);

                        foreach (var site in sites)
                        {
                            var callbacks = callbackController.GetAllViewableCallbacks(site.SiteRefId)
                                .Where(cb => cb.Status == CallbackRequestStatus.InProgress);

                            if (callbacks.Count() == 0 )
                            {
                                 Logger.Log(this, Level.Info, "Auditing - Did not find any CallBackRequest with Status = InProgress.");
                            }
                            else
                             {
                                callbacks.ToList().ForEach(cbrModel =>
                                {
                                    Logger.Log(this, Level.Info, "Auditing CallBackRequest: [{0}] - Status: [{1}] - CallerPhoneNumber [{2}] - TimeReceived: [{3}] - LastAttemptedAgent: [{4}] - Site: [{5}]",
                                    cbrModel.Pkey, CallbackRequestStatus.InProgress, cbrModel.CallerPhoneNumber,
                                     cbrModel.TimeReceived, cbrModel.LastAttemptedAgent, site.Name);

                                    CallbackType callbackType;
                                    // The request type is matched to CallbackType by its name.
                                    // Requests whose type name does not parse are left untouched
                                    // and not counted.
                                    if (Enum.TryParse<CallbackType>(cbrModel.Type.ToString(), out callbackType))
                                    {
                                        // If Reason was set then default to Complete
                                        if (cbrModel.Reason == CallbackRequestReason.AgentWrapup)
                                        {
                                            Logger.Log(this, Level.Info, "Auditing CallBackRequest Pkey= [{0}] - Setting Status to Completed - PreviousStatus= [{1}]",
                                                cbrModel.Pkey, cbrModel.Status.ToString());
                                            cbrModel.Status = CallbackRequestStatus.Completed;
                                        }
                                        else
                                        {
                                            // Set to a retryable condition
                                            Logger.Log(this, Level.Info, "Auditing CallBackRequest Pkey= [{0}] - Setting Status to NewRequest - PreviousStatus= [{1}]",
                                                cbrModel.Pkey, cbrModel.Status.ToString());
                                            cbrModel.Status = CallbackRequestStatus.NewRequest;
                                            // Only the three outbound types get a new reason;
                                            // every other type keeps its existing reason.
                                            switch (callbackType)
                                            {
                                                case CallbackType.OutboundNoAnswer:
                                                    cbrModel.Reason = CallbackRequestReason.Disconnected;
                                                    break;

                                                case CallbackType.OutboundBusy:
                                                    cbrModel.Reason = CallbackRequestReason.NumberBusy;
                                                    break;

                                                case CallbackType.OutboundVoiceMail:
                                                    cbrModel.Reason = CallbackRequestReason.AnsweringMachine;
                                                    break;

                                                default:
                                                    break;
                                            }
                                        }

                                        cbrAuditedCount++;
                                        // Each changed request is saved individually through the
                                        // controller.
                                        callbackController.Put(cbrModel.Pkey, cbrModel); 
                                    }
                                });
                            }
                        }
                    }
                }
                else
                {
                    Logger.Log(this, Level.Warn, "Auditing - Failed to acquire lock.");
                    throw new TimeoutException("Failed to Acquire Lock - Audit is already running");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                // Rethrows after logging, so callers, including Initialize, see the failure.
                throw ex;
            }
            finally
            {
                if (acquiredLock)
                {
                    Monitor.Exit(mSync);
                }
            }

            return cbrAuditedCount;
        }

        /// <summary>
        /// Inserts or updates by Pkey: an existing request goes through Put, a new one through
        /// Post.
        /// </summary>
        private void SubmitCallbackRequest(IConsumeContext<SaveCallbackRequest> context)
        {
            tblAction_VWM_CallbackRequest cbrModel = context.Message.Request;

            using (var context2 = new ZENVAFENDataEntities())
            {
                var cbController = new Controllers.CallbackController(context2, mConfiguration, mSecurity, mEntityCache, this);

                if (cbController.DoesCallbackRequestExist(cbrModel.Pkey))
                {
                    cbController.Put(cbrModel.Pkey, cbrModel);
                }
                else
                {
                    cbController.Post(cbrModel);
                }

                // Respond back
                var response = new SaveCallbackResponse(context.Message.CorrelationId, context.Message.MessageID, DateTimeOffset.Now);
                // The reply echoes the request's CorrelationId and MessageID with the current
                // time. It is sent only after the save, so an exception from Put or Post means no
                // reply.
                context.Respond(response);
            }
        }
    }
}
