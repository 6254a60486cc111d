/*
 * Sends softphone client messages through the client inherited from the base handler and turns
 * incoming server messages of the softphone type into typed ServerMessageReceived events; server
 * messages of any other type are ignored.
 */
using System;

using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    /// <summary>
    /// Handlers softphone messages
    /// </summary>
    public class SoftphoneHandler : jaltaRen.RTClient.RTSrvrMsgHandler
    {
        /// <summary>
        /// Passed as the second argument of every SendMsg call, so each softphone message is sent
        /// with the same flag value, true.
        /// </summary>
        private const bool ACKS_REQUIRED = true;
        public event EventHandler<SoftphoneServerMessageEventArgs> ServerMessageReceived;

        public SoftphoneHandler( jaltaRen.RTClient.RTClient client)
            : base( client )
        {
            
        }

        public void SendSoftphoneMessage( SoftphoneClientMsg clientMessage )
        {
            m_client.SendMsg( clientMessage, ACKS_REQUIRED );
        }

        protected internal override void Handle(jaltaRen.RTStream.SrvrMsg msg)
        {
            if (msg.MsgType == SrvrMsgType.SoftphoneServerMessage)
            {
                // Handle 'strongly typed' events
                if (this.ServerMessageReceived != null)
                {
                    // A message tagged SoftphoneServerMessage must really be a SoftphoneServerMsg,
                    // or the cast throws InvalidCastException; subscribers run synchronously here,
                    // so an exception they throw propagates to Handle's caller.
                    this.ServerMessageReceived(this, new SoftphoneServerMessageEventArgs((jaltaRen.RTStream.SoftphoneServerMsg)msg));
                }
            }

        }
    }
}
