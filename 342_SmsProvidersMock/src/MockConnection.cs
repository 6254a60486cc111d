/*
 * A mock SMS provider that loops messages back instead of using a carrier. Send splits a message
 * by destination, posts each chunk as JSON to a local HTTP endpoint and passes it to
 * ConnectionInterface. ConnectionInterface queues the chunk on the connection registered for the
 * destination number, and that connection's Pulse drains its queue and publishes each message
 * through Subject. LoadConfig must run before Send because it creates the HttpClient and the log
 * prefix. The queue is written by other connections' sends and read by Pulse, so both sides lock
 * mQueueLock.
 */
using Sms.Common.Attributes;
using Sms.Common.Models;
using Sms.Common.Polling;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using jaltaRen.Framework.Common.Logging;

namespace Sms.Providers.Mock
{
    [SmsConnection(MockProviderType, true)]
    public class MockConnection : PollingConnection
    {
        public const string MockProviderType = "Mock";

        /// <summary>
        /// Filled by AddMessage, called from ConnectionInterface during another connection's Send,
        /// and emptied by Pulse.
        /// </summary>
        private readonly Queue<MessageEntity> mMessageSendQueue = new Queue<MessageEntity>();
        private readonly object mQueueLock = new object();
        
        private string mLoggingPrefix; // prefixed to log messages for tracking

        private HttpClient mClient;

        public override void LoadConfig(ConnectionEntity connectionEntity)
        {
            base.LoadConfig(connectionEntity);

            // For example, PhoneNumber 123 gives the prefix "[123 | Mock]".
            mLoggingPrefix = string.Format("[{0} | {1}]", PhoneNumber, MockProviderType);
            Logger.Log(this, Level.Info, "{0} Successfully configured {1}.",
                mLoggingPrefix, ConfigOptionsToString());

            // mClient is assigned only here. Calling Send before LoadConfig throws inside the try
            // block below, and that exception is logged.
            mClient = new HttpClient { BaseAddress = new System.Uri($"http://localhost:{8096}") };
        }

        private string ConfigOptionsToString()
        {
            return string.Empty;
        }

        public override bool Send(MessageEntity message)
        {
            bool bGoodSend = true;
            // Split messages with multiple destination numbers
            foreach (MessageEntity currentChunk in SplitMultiDestinationMessages(message))
            {
                try
                {
                    // HTTP errors are logged and do not stop the chunk from also being delivered
                    // through ConnectionInterface.
                    var stringContent = new StringContent(JsonConvert.SerializeObject(currentChunk), Encoding.UTF8, "application/json");
                    mClient.PostAsync("api/messages", stringContent);
                }
                catch (System.Exception ex)
                {
                    Logger.Log(this, ex);
                }

                if (ConnectionInterface.SendMessage(currentChunk))
                {
                    Logger.Log(this, Level.Notice, "{0} Successfully sent message ({1}).", mLoggingPrefix, currentChunk);
                }
                else
                {
                    Logger.Log(this, Level.Notice, "{0} FAILED TO send message ({1}).", mLoggingPrefix, currentChunk);
                    // A single failed chunk makes the whole send return false, but the remaining
                    // chunks are still sent.
                    bGoodSend = false;
                }
            }
            return bGoodSend;
        }

        public override void Connect()
        {
            IsConnected = true;
            // Registering makes this connection reachable as a destination. If another connection
            // already holds this number, this one is not added.
            ConnectionInterface.AddConnection(this);
            Logger.Log(this, Level.Info, "{0} Connected.", mLoggingPrefix);
        }

        public override void Disconnect()
        {
            IsConnected = false;
            ConnectionInterface.RemoveConnection(this);
            Logger.Log(this, Level.Info, "{0} Disconnected.", mLoggingPrefix);
        }

        public void AddMessage(MessageEntity message)
        {
            lock (mQueueLock)
            {
                mMessageSendQueue.Enqueue(message);
            }
        }

        /// <summary>
        /// Empties the incoming message queue and sends all messages as IObservable.OnNext
        /// </summary>
        public override void Pulse()
        {
            // While ProcessIncoming is off, queued messages stay in the queue until a later Pulse
            // runs with it on.
            if (!ProcessIncoming)
            {
                return;
            }

            // The lock stays held while subscribers handle OnNext, so concurrent AddMessage calls
            // wait until the queue is empty.
            lock (mQueueLock)
            {
                while (mMessageSendQueue.Any())
                {
                    var message = mMessageSendQueue.Dequeue();
                    Logger.Log(this, Level.Info, "{0} Publishing unread message [{1}]", mLoggingPrefix, message);
                    Subject.OnNext(message);
                }
            }
        }

        /// <summary>
        /// Get a list of UI-editable properties for this provider type
        /// </summary>
        /// <returns>ICollection object with two strings in each Tuple: 1 - Property Name, 2 - Display Text</returns>
        public override System.Collections.Generic.ICollection<System.Tuple<string, string>> GetConfigurableProperties()
        {
            // PhoneNumber uses its own property name as its display text.
            var configurableProperties = new List<System.Tuple<string, string>>
            {
                new System.Tuple<string, string>(nameof(PhoneNumber), nameof(PhoneNumber)),
                new System.Tuple<string, string>(nameof(ProcessIncoming), "Retieve incoming SMS messages")
            };
            return configurableProperties;
        }
    }
}
