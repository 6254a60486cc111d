/*
 * Receives SOAP envelopes through the WSE messaging stack, reads each body as a Message where
 * possible and routes it by its WS-Addressing action to the matching Fire method of the
 * EventProvider singleton. Ping, subscription-end and event actions each go to their own handlers,
 * and every other action is raised as an ordinary message. A separate timer handler sends a ping
 * request to the current identity's own endpoint through a lazily created MessagingService proxy.
 */
namespace jaltaRen.EnterpriseServices.Client.Communications
{
    using System;
    using Microsoft.Web.Services3.Messaging;
    using System.Timers;
    using Microsoft.Web.Services3;
    using Microsoft.Web.Services3.Addressing;

    using jaltaRen.EnterpriseServices.Client.Communications.Proxies;
    using System.Diagnostics.Contracts;
    using jaltaRen.EnterpriseServices.Communications;
    using jaltaRen.EnterpriseServices.Client.Communications.Workflow;
    using jaltaRen.Framework.Common.Logging;

    internal class MessageReceiver : SoapReceiver
    {
        private Boolean m_isPolling = false;
        private Int32 m_pollinterval = 5000;
        private Int32 m_faultPollInterval = 180000; // 3 minutes
        /// <summary>
        /// Set by the first received envelope and never cleared in this class; read through
        /// HasReceivedMsg.
        /// </summary>
        private Boolean m_hasreceivedmsg = false;

        private MessagingService m_messagingService;

        public Boolean IsFaultPolling
        {
            get
            {
                return false;
            }
        }

        public Boolean IsPolling
        {
            get
            {
                return m_isPolling;
            }
            set
            {
                m_isPolling = value;
            }
        }

        public Int32 PollInterval
        {
            get
            {
                return m_pollinterval;
            }
            set
            {
                m_pollinterval = value;
            }
        }

        public Int32 FaultPollInterval
        {
            get
            {
                return m_faultPollInterval;
            }
            set
            {
                m_faultPollInterval = value;
            }
        }

        public Boolean HasReceivedMsg
        {
            get
            {
                return m_hasreceivedmsg;
            }
        }

        private MessagingService MessagingService
        {
            get
            {
                if (m_messagingService == null)
                {
                    // Created on first use through the communications factory, which hands out
                    // proxies from its cache.
                    m_messagingService = ServiceFactory.Communications.CreateMessagingService();
                }
                return m_messagingService;
            }
        }

        protected override void Receive(SoapEnvelope message)
        {
            // This reads Action without a null check; an envelope lacking it throws here before it
            // is dispatched. A missing From is logged as an empty address.
            Logger.Log(Level.Verbose, "Soap Message Received ACTION : {0} - {1}", message.Context.Addressing.Action.Value, message.Context.Addressing.From != null ? message.Context.Addressing.From.Address.Value.AbsoluteUri : String.Empty);
            // Set before dispatch, so the flag is true even when the body cannot be read.
            m_hasreceivedmsg = true;
            FilterReceivedMessage(message);
        }

        protected void FilterReceivedMessage(SoapEnvelope envelope)
        {
            String action = envelope.Context.Addressing.Action.Value;

            object o = null;
            // Deserialization failures are swallowed. The body is read as a Message first and,
            // only if that gives nothing, as a ChatMessage.
            try
            {
                o = envelope.GetBodyObject(typeof(jaltaRen.EnterpriseServices.Communications.Types.Message));
            }
            catch { }
            if (o == null)
            {
                try
                {
                    o = envelope.GetBodyObject(typeof(jaltaRen.EnterpriseServices.Communications.Types.ChatMessage));
                }
                catch { }
            }

            // msg stays null when neither attempt produced a Message instance. The args are still
            // built and dispatched with a null message.
            jaltaRen.EnterpriseServices.Communications.Types.Message msg = o as jaltaRen.EnterpriseServices.Communications.Types.Message;
            if (msg != null)
            {
                // Received is stamped with the local clock on arrival, not taken from the
                // envelope.
                msg.Received = DateTime.Now;
            }
            ReceivedEventArgs args = new ReceivedEventArgs(msg);
            switch (action)
            {
                case "http://www.jaltaren.com/es/2005/07/communications/PingAction":
                {
                    EventProvider.Instance.FirePingReceived(null);
                    break;
                }
                // Both this branch and the event branch read the From address, because the sending
                // service's URI is what EventProvider matches against each RemoteEvent's EventUri.
                case "http://www.jaltaren.com/es/2005/07/communications/SubscriptionEndAction":
                {
                    Uri eventService = envelope.Context.Addressing.From.Address.Value;
                    EventProvider.Instance.FireSubscriptionEndReceived(eventService, args);
                    break;
                }
                case "http://www.jaltaren.com/es/2005/07/communications/EventAction":
                {
                    Uri eventService = envelope.Context.Addressing.From.Address.Value;
                    EventProvider.Instance.FireEventReceived(eventService, args);
                    break;
                }
                // Any action not listed above, such as the communications MessageAction URI, is
                // raised as a plain message.
                default:
                {
                    EventProvider.Instance.FireMessageReceived(args);
                    break;
                }
            }
        }

        private void m_polltimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
        }

        private void m_pingtimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            try
            {
                jaltaRen.EnterpriseServices.Communications.Messages.PingRequest pingRequest = new jaltaRen.EnterpriseServices.Communications.Messages.PingRequest();
                // The ping is addressed to the current identity's own endpoint.
                pingRequest.Destination = Authentication.Instance.CurrentIdentity.EndPoint;
                MessagingService.Ping(pingRequest);
            }
            catch (Exception ex)
            {
                // Errors are logged at Warn and not rethrown, so no exception leaves the timer
                // callback.
                Logger.Log(Level.Warn, "MesssageReceiver - m_pingtimer_Elapsed Ping Failed {0}", ex);
            }
        }
    }
}
