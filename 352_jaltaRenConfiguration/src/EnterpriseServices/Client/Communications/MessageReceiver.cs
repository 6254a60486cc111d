/*
 * Receives SOAP messages pushed to this client and forwards each one to the shared EventProvider
 * singleton as an event. Receive logs the incoming action and sender, marks that a message has
 * arrived, and passes the envelope to FilterReceivedMessage. FilterReceivedMessage tries to read
 * the body as a typed message and stamps its receive time. It then picks a ping, subscription-end,
 * event or plain message notification from the WS-Addressing action. The polling properties hold
 * settings and flags that this class itself does not read.
 */
#region Using Directives

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using Microsoft.Web.Services3.Messaging;
using Microsoft.Web.Services3;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Logging;
using System.Configuration;
#endregion

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    internal class MessageReceiver : SoapReceiver
    {

        #region Members
        /// <summary>
        /// Flag that callers set and read through IsPolling; nothing in this class changes it.
        /// </summary>
        private bool m_isPolling = false;
        /// <summary>
        /// Becomes true on the first received message and is never reset here, so it records that
        /// at least one message has ever arrived.
        /// </summary>
        private bool m_hasreceivedmsg = false;
        #endregion

        #region Interface

        /// <summary>
        /// Returns false whatever state the receiver is in.
        /// </summary>
        public bool IsFaultPolling
        {
            get
            {
                return false;  
            }
        }

        public bool IsPolling
        {
            get 
            { 
                return m_isPolling; 
            }
            set 
            { 
                this.m_isPolling = value; 
            }
        }

        /// <summary>
        /// Defaults to 5000, in the same unit as FaultPollInterval.
        /// </summary>
        private int m_pollinterval = 5000;
        public int PollInterval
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

        /// <summary>
        /// Defaults to 60000 * 3 = 180000, which is 36 times the default PollInterval.
        /// </summary>
        private int m_faultPollInterval = 60000 * 3;
        public int FaultPollInterval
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

        public bool HasReceivedMsg
        {
            get
            {
                return this.m_hasreceivedmsg;
            }
        } 

        #endregion

        #region Internals
        /// <summary>
        /// Entry point for each incoming envelope. The sender part of the log line falls back to an
        /// empty string when the envelope carries no From address.
        /// </summary>
        protected override void Receive(Microsoft.Web.Services3.SoapEnvelope message)
        {
            Logger.Log(
                Level.DEBUG, 
                "Soap Message Received ACTION : {0} - {1}", 
                message.Context.Addressing.Action.Value,
                message.Context.Addressing.From != null ? message.Context.Addressing.From.Address.Value.AbsoluteUri : string.Empty);

            // Set before filtering, so the flag is already true even if dispatching the message
            // throws.
            this.m_hasreceivedmsg = true;
            FilterReceivedMessage(message);
        }

        protected void FilterReceivedMessage(SoapEnvelope envelope)
        {
            string action = envelope.Context.Addressing.Action.Value;
            object bodyobject = null;

            // Any deserialization failure is swallowed, leaving bodyobject null so the next body
            // type can be tried.
            try 
            { 
                bodyobject = envelope.GetBodyObject(
                    typeof(jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message)); 
            } 
            catch 
            { 
            } 

            // Tried only when the body did not read as Message.
            if (bodyobject == null)
            {
                try
                {
                    bodyobject = envelope.GetBodyObject(typeof(ChatMessage));
                }
                catch { }
            }
            
            // If neither read worked, or the object is not a Message, message stays null and the
            // event args carry null.
            var message = bodyobject as Message;
                        
            if (message != null)
                message.Received = System.DateTime.Now;

            ReceivedEventArgs e = new ReceivedEventArgs(message);
            
            // Matched against exact action strings; any action that is not one of the three
            // constants is treated as an ordinary message.
            switch(action)
            {
                // Ping notifications are fired with null args, so the deserialized message is not
                // passed on.
                case jaltaRen.Configuration.EnterpriseServices.Communications.MessagingConsts.PingAction:
                    EventProvider.Instance.FirePingReceived(null);
                    break;

                case jaltaRen.Configuration.EnterpriseServices.Communications.MessagingConsts.SubscriptionEndAction:
                    // The sender's From address is used as the subscriber identity for the
                    // subscription-end notification.
                    System.Uri subscriberUri = envelope.Context.Addressing.From.Address.Value;

                    EventProvider.Instance.FireSubscriptionEndReceived(subscriberUri, e); 
                    break;

                case jaltaRen.Configuration.EnterpriseServices.Communications.MessagingConsts.EventAction:
                    System.Uri msguri = envelope.Context.Addressing.From.Address.Value;

                    EventProvider.Instance.FireEventReceived(msguri, e);
                    break;

                default:
                    EventProvider.Instance.FireMessageReceived(e);
                    break;
            }
        } 
        #endregion

    }

}
