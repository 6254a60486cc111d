/*
 * Routes inbound SMS messages from the wrapper's OnRinging stream into Ccmwa. Start, guarded by a
 * lock and flag, starts the wrapper and subscribes once. For each message it checks that Ccmwa has
 * SMS bots, picks the SmsProvider for the To number, finds the SmsMediaServer that references that
 * provider, and asks that server's bot to store the message, waiting up to a configured timeout.
 * The message is marked read only after Ccmwa confirms it, or after a routing failure has been
 * recorded as a failed room. Timeouts, false results and exceptions leave it unread, so an
 * unread-only poll can deliver it again.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using MassTransit;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.SMSService;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Multimedia.Properties;

using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.ProviderInfo;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;

using Level = jaltaRen.Framework.Common.Logging.Level;
using jaltaRen.Framework.Common.BaseServices;
using Elderix.Routing.Common.Sms;
using jaltaRen.Storage.Common.Models;

namespace Elderix.Routing.Multimedia.SMSService
{
    public class SmsBroker : ISmsBroker
    {
        private readonly ISmsServiceWrapper mSmsServiceWrapper;
        private readonly ICcmwaConnector mCcmwaConnector;
        private readonly IServiceBus mServiceBus;
        private readonly IConfigProvider mConfigProvider;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Together with mStarted this makes Start idempotent: a second call neither restarts the
        /// wrapper nor adds a second subscription.
        /// </summary>
        private readonly object mStartLock = new object();
        private bool mStarted;
        private readonly IMessageIndexController mMessageIndexController;

        public SmsBroker(ISmsServiceWrapper smsServiceWrapper, ICcmwaConnector ccmwaConnector, IServiceBus serviceBus, IConfigProvider configProvider, IObservableEntityCache entityCache, IMessageIndexController messageIndexController)
        {
            mSmsServiceWrapper = smsServiceWrapper;
            mCcmwaConnector = ccmwaConnector;
            mServiceBus = serviceBus;
            mConfigProvider = configProvider;
            mEntityCache = entityCache;
            mMessageIndexController = messageIndexController;
        }

        public void Start()
        {
            lock (mStartLock)
            {
                if (mStarted)
                {
                    return;
                }
                mStarted = true;

                mSmsServiceWrapper.Start();
                // With the CurrentThread scheduler the handler runs on the thread that calls
                // OnNext, so each message, including the Ccmwa wait, is finished before the poller
                // moves to the next one.
                mSmsServiceWrapper.OnRinging.ObserveOn(System.Reactive.Concurrency.Scheduler.CurrentThread)
                    .Subscribe(OnReceiveSmsRinging);
            }
        }

        public void Stop()
        {
            // mStarted is not cleared here, so a later Start call returns immediately.
            mSmsServiceWrapper.Stop();
        }

        private void OnReceiveSmsRinging(ISmsMessage smsMessage)
        {
            try
            {
                // Returning here skips MarkMessageAsRead, so the message stays unread and can
                // arrive again on a later pulse.
                if (mCcmwaConnector.GetSmsServerBots() == null)
                {
                    Logger.Log(this, Level.Verbose, "The Sms bot return null in the Sms OnRinging method. This is normal on startup if it just happens a few times. It could also mean than Ccmwa is not started yet. {0}", smsMessage);
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return;
            }

            try
            {
                // Trimming changes the message object itself, so the trimmed body is what Ccmwa
                // and any failed-room record receive.
                smsMessage.Body = smsMessage.Body.Trim();

                Logger.Log(this, Level.Verbose, "Sending message [{0}] to Ccmwa. {1}", smsMessage, smsMessage);
                var smsProviders = mEntityCache.GetDevices<SmsProvider>().ToList();
                // With exactly one provider it is chosen without comparing numbers. With several,
                // To must equal the provider's PhoneNumber either as-is or with a leading '+',
                // e.g. PhoneNumber "123" matches To "123" or "+123". With zero providers the
                // result is null.
                SmsProvider smsProvider = smsProviders.Count == 1
                                          ? smsProviders[0]
                                          : smsProviders.FirstOrDefault(
                                              s =>
                                              {
                                                  string phoneNumber = ProviderInfoUtil.GetValueFor(s.ProviderInfo, "PhoneNumber");
                                                  return smsMessage.To.Equals(phoneNumber, StringComparison.InvariantCultureIgnoreCase) ||
                                                         smsMessage.To.Equals(string.Format("+{0}", phoneNumber, StringComparison.InvariantCultureIgnoreCase));
                                              });

                // Unlike the timeout and false-result paths, this failure marks the message read,
                // so it is not retried.
                if (smsProvider == null)
                {
                    Logger.Log(this, Level.Error, "[{0}] Unable to find a sms provider with the phonenumber [{1}]", smsMessage.Id, smsMessage.To);
                    FailConversationAndMarkAsRead(smsMessage, FailedRouteReason.InvalidDestination);
                    return;
                }

                // If several media servers reference the provider, the first one in cache order
                // wins.
                SmsMediaServer mediaServer = mEntityCache.GetMediaServersOfType<SmsMediaServer>().FirstOrDefault(s => s.SmsProviderRefIds.Contains(smsProvider.ID));
                if (mediaServer == null)
                {
                    Logger.Log(this, Level.Error, "[{0}] Unable to find an SmsMediaServer that is associated with the SmsProvider [{1} - {2}]", smsMessage.Id, smsProvider.Name, smsProvider.ID);
                    FailConversationAndMarkAsRead(smsMessage, FailedRouteReason.NoValidMediaServer);
                    return;
                }

                var task = mCcmwaConnector.GetBot(mediaServer.ID, true).SmsMessage(
                    smsMessage.From,
                    smsMessage.Body,
                    smsMessage.SmsNumbers,
                    string.Empty,
                    smsMessage.Id);

                // Wait returns false on timeout without cancelling the task, which may still
                // finish later. If the task faults, Wait throws an AggregateException that is
                // handled below.
                if (!task.Wait(Settings.Default.SmsBroker_SmsMessageToCcmwaTimeout))
                {
                    Logger.Log(this, Level.Warning, "The following Sms message timed out when trying to saved to Ccmwa. Will will try again in the next pulse. {0}", smsMessage);
                    return;
                }

                // A false result from Ccmwa also leaves the message unread for a later pulse.
                if (!task.Result)
                {
                    Logger.Log(this, Level.Warning, "The following Sms message failed saved to Ccmwa. Will will try again in the next pulse. {0}", smsMessage);
                    return;
                }
            }
            catch (AggregateException aggEx)
            {
                // Only the exact nested pattern of two InvalidOperationExceptions with the
                // closed-room message is downgraded to a warning. Both branches return without
                // marking the message read.
                if (aggEx.InnerExceptions.Any() && aggEx.InnerExceptions[0] is InvalidOperationException && aggEx.InnerExceptions[0].InnerException is InvalidOperationException && aggEx.InnerExceptions[0].InnerException.Message == "The chat room is now closed.")
                {
                    Logger.Log(this, Level.Warning, "Attempting to put message [{0}] in Ccmwa but room was closed!", smsMessage);
                }
                else
                {
                    Logger.Log(this, aggEx);
                }
                return;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return;
            }

            // Reached only when Ccmwa returned true within the timeout.
            MarkMessageAsRead(smsMessage);
        }

        private void FailConversationAndMarkAsRead(ISmsMessage smsMessage, FailedRouteReason failReason)
        {
            // The code ties together the conversation log lines and the saved failed room for this
            // one failure.
            string executionId = TicketHelper.GetUniqueCode(8);

            // A failed save is only logged; the message is still marked read below, so it is not
            // retried either way.
            if (!SmsHelper.SaveFailedSmsRoom(executionId, failReason, mMessageIndexController, smsMessage))
            {
                this.ConversationLog(Level.Warning, executionId,
                    "Failed to save the conversation to storage.");
            }

            this.ConversationLog(Level.Verbose, executionId, string.Format("Marking this conversation as Read. SmsNumbers [{0}]; Id [{1}]", smsMessage.SmsNumbers, smsMessage.Id));

            MarkMessageAsRead(smsMessage);
        }

        /// <summary>
        /// A false result or an exception both leave the message unread, and no error reaches the
        /// caller.
        /// </summary>
        private void MarkMessageAsRead(ISmsMessage smsMessage)
        {
            try
            {
                Logger.Log(this, Level.Trace, "Attempting to mark message [{0}] as read.", smsMessage);
                if (mSmsServiceWrapper.SetMessageRead(smsMessage.Id))
                {
                    Logger.Log(this, Level.Trace, "Successfully set message [{0}] as read.", smsMessage);
                }
                else
                {
                    Logger.Log(this, Level.Warning, "FAILED to set message [{0}] as read. Ccmwa will ignore dups of this message and we'll try to set it again next pulse.", smsMessage);
                }

            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }
    }
}
