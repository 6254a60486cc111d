using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using global::Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Services.EnterpriseServer.Offboard
{
    /// <summary>
    /// It's built on top of the Rx (Reactive Extentions) framework. It allows a conversation to publish messages to a subscriber.
    /// In our case, the conversation would be the presence connection and the subscriber would be the AgnObserver.
    /// 
    /// When the conversation is published to the subscriber (AgnObserver) the OnNext method is called to handle the message. The AgnObserver is
    /// setup to handle SIP events packaged up in a ConversationEvent.
    /// 
    /// When the conversation is complete, the OnCompleted method is called to signal the end of the conversation.
    /// The subscriber might be managing more than one node, so the connection is only shut down once no nodes are
    /// left on the observer; otherwise we could end up taking down a needed connection.
    /// </summary>
    public class AgnObserver : SipObserver
    {
        private Dictionary<string, Node> mNodesByIp;

        public Dictionary<string, Node> NodesByIP
        {
            get { return mNodesByIp; }
        }

        /// <summary>
        /// True only when no IPs remain. A connection shared by several nodes stays up until the
        /// last node is removed.
        /// </summary>
        public override bool SafeToShutdown
        {
            get
            {
                bool safeToShutdown = false;

                if (mNodesByIp == null || !(mNodesByIp.Count > 0))
                {
                    safeToShutdown = true;
                }
                return safeToShutdown;
            }
        }

        public AgnObserver(Node firstNode)
            : base()
        {
            mNodesByIp = new Dictionary<string, Node>();
            UpdateNodesByIPList(firstNode);
        }

        /// <summary>
        /// Called by the BlustarPresenceConnection to send us SIP messages
        /// </summary>
        /// <param name="evt"></param>
        public override void OnNext(ConversationEvent evt)
        {
            // Events from IPs not in the map are dropped silently.
            if ( !string.IsNullOrEmpty(evt.OriginatingIPAddress) && mNodesByIp.ContainsKey(evt.OriginatingIPAddress) )
            {
                // Events without a connection id are only forwarded for message-waiting-off,
                // because that event type carries no connection.
                if ( evt.ConnectionID != null || evt.EventType == EventType.TerminalMessageWaitingOff )
                {
                   mNodesByIp[evt.OriginatingIPAddress].OnNewRecordReceived(evt);
                }
                else if ( Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Debugging) )
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debugging,"AgnObserver:OnNext: Event with no connection id received: {0} ", evt.ToJson());
                }
            }
        }

        public override void UpdateObserver(Node node, bool add)
        {
            // ip address can have multiple ip's sepearted by comma (",")

            if (add)
            {
                // This lookup uses the raw, untrimmed IpAddress string. A comma-separated address
                // never matches a key, so it always goes to UpdateNodesByIPList.
                if (node.IpAddress == null || !mNodesByIp.ContainsKey(node.IpAddress))
                {
                    UpdateNodesByIPList(node);
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,"Adding new node to existing SIP Observer. Node [{0}-{1}]", node.Id, node.Name);

                }
                else
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,"Node already exists on the SIP Observer, no need to add. Node [{0}-{1}]", node.Id, node.Name);
                }
            }
            else
            {
                // The split parts are trimmed here, as when adding, and an entry is only removed
                // when it still belongs to this node.
                string[] nodeips = node.IpAddress.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var ip in nodeips)
                {
                    var trimmedIp = ip.Trim();

                    if (mNodesByIp.ContainsKey(trimmedIp) && object.Equals(mNodesByIp[trimmedIp].Id, node.Id))
                    {
                        mNodesByIp.Remove(trimmedIp);
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,"Node removed from SIP Observer. Node [{0}-{1}]", node.Id, node.Name);

                    }
                }

            }

        }

        /// <summary>
        /// Adds one entry per comma-separated IP. An IP already present is reassigned to this node,
        /// so the last node added wins.
        /// </summary>
        private void UpdateNodesByIPList(Node node)
        {

            if (!string.IsNullOrEmpty(node.IpAddress))
            {
                string[] nodeips = node.IpAddress.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var ip in nodeips)
                {
                    var trimmedIp = ip.Trim();

                    if (!mNodesByIp.ContainsKey(trimmedIp))
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,"Adding node to SIP Observer. Node [{0}-{1}-{2}]", node.Id, node.Name, trimmedIp);
                        mNodesByIp.Add(trimmedIp, node);

                    }
                    else
                    {
                        mNodesByIp[trimmedIp] = node;
                    }
                }
            }
            else
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Severe,"IP address is NULL or Empty for Node. Node [{0}-{1}]", node.Id, node.Name);
            }
        }

        public override void HandleNativeEvent(ConversationEvent evt)
        {
            // When the raw address is not a key, it is rewritten to its first comma-separated part
            // before the lookup.
            if (!mNodesByIp.ContainsKey(evt.OriginatingIPAddress))
            {
                string[] ipss = evt.OriginatingIPAddress.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (ipss.Length > 0)
                    evt.OriginatingIPAddress = ipss.FirstOrDefault();
                else
                    Logger.Log(this,jaltaRen.Framework.Common.Logging.Level.Error,"Could not find originatingIPAddress [{0}]", evt.OriginatingIPAddress);
            }

            Node node;
            // An unknown IP leaves node null, and the event is then dropped.
            mNodesByIp.TryGetValue(evt.OriginatingIPAddress, out node);

            if (node != null)
            {
                node.OnNewRecordReceived(evt);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an IP that is not observed.
        /// </summary>
        public override Node GetObserverNode(string ipAddress)
        {
            return mNodesByIp[ipAddress];
        }
    }

}
