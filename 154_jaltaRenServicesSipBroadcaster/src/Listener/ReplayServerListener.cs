/*
 * Replays SIP messages saved in a file instead of listening to a live front end: Start passes
 * SipMessageFilePath to the serializer's Deserialize and hands each resulting message to the
 * processor's Enqueue. Stop only tells subscribers that the front end is unavailable.
 * SipMessageFilePath is read when Start runs, so it has to be set before Start is called.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Services.SipBroadcaster.Sip;

namespace jaltaRen.Services.SipBroadcaster.Listener
{
    public class ReplayServerListener : IFrontEndListener
    {
        public ReplayServerListener(ISipMessageProcessor messageProcessor, ISipMessageSerializer serializer)
        {
            if (messageProcessor == null)
            {
                throw new ArgumentNullException("messageProcessor");
            }
            if (serializer == null)
            {
                throw new ArgumentNullException("serializer");
            }

            this.mMessageProcessor = messageProcessor;
            this.mSerializer = serializer;
        }

        private readonly ISipMessageProcessor mMessageProcessor;

        private readonly ISipMessageSerializer mSerializer;

        public event EventHandler<jaltaRen.Services.SipBroadcaster.Listener.ListenerEventArgs> OnServerAgentConnectionChanged;

        public string SipMessageFilePath { get; set; }

        
        public void Start()
        {
            this.DeserializeMessages();
        }

        public void Stop()
        {
            // The event is raised only when a handler is attached; with no subscribers, Stop does
            // nothing.
            if (OnServerAgentConnectionChanged != null)
            {
                ListenerEventArgs args = new ListenerEventArgs
                {
                    State = ListenerEventArgs.ServiceState.OCSFrontEndUnavailable
                };

                this.OnServerAgentConnectionChanged(this, args);
            }
        }

        private void DeserializeMessages()
        {


            var sipMessageList = mSerializer.Deserialize(this.SipMessageFilePath);

            // Messages are passed on in the order the serializer returns them, and nothing here
            // waits for them to be processed.
            foreach (var sipMessage in sipMessageList)
            {
                this.mMessageProcessor.Enqueue(sipMessage);
            }
        }
    }
}
