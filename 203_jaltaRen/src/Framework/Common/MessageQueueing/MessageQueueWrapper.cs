/*
 * Wraps an MSMQ queue: it sends objects, reads single messages with a 5 ms receive timeout, peeks
 * at contents, and can poll the queue to raise ReceiveMessage. ListenForMessages subscribes to an
 * interval observable. On each tick, OnTimerElapsed drains the queue through TryReadAllMessages,
 * which calls IsEmpty and Read, and then raises one event per body. Before each operation,
 * EnsureExists re-creates the queue from its path if the queue has vanished. Sends and full drains
 * are serialized through static locks that all instances share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Reactive.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.Framework.Common.MessageQueueing
{
    public class MessageQueueWrapper : IDisposable
    {
        public MessageQueueWrapper(string name, Type type)
            : this(name, new[] { type }, null, null) {}
        
        /// <summary>
        /// Without an observable, polling uses the interval from application settings, and without
        /// a formatter, an XmlMessageFormatter is used. The known types are copied to an array
        /// before the queue is created, because AssignQueue passes them on.
        /// </summary>
        public MessageQueueWrapper(string name, IEnumerable<Type> knownTypes = null, IMessageFormatter formatter = null, IObservable<long> intervalObservable = null)
        {
            mIntervalObservable = intervalObservable ?? Observable.Interval(Properties.Settings.Default.MsmqPollInterval);
            mFormatter = formatter ?? new XmlMessageFormatter();
            mKnownTypes = knownTypes != null ? knownTypes.ToArray() : null;
            AssignQueue(name);
        }

        private readonly TimeSpan mReadTimeout = TimeSpan.FromMilliseconds(5);

        private MessageQueue mMessageQueue;
        private readonly Type[] mKnownTypes;
        private readonly IMessageFormatter mFormatter;
        private readonly IObservable<long> mIntervalObservable;
        private IDisposable mTimerDisposable;

        public int MessageCount {
            get { return MessageQueueUtilities.GetMessageCount(mMessageQueue); }
        }
        #region Delegates and Events

        public event Action<object> ReceiveMessage;

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            DisposeTimer();
            mMessageQueue.Dispose();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a live enumerator over the queue, not a copy of its messages.
        /// </summary>
        public MessageEnumerator GetAllMessages()
        {
            return mMessageQueue.GetMessageEnumerator2();
        }

        public Message[] PeekAllMessages()
        {
            return mMessageQueue.GetAllMessages();
        }

        /// <summary>
        /// Compares against a snapshot taken with GetAllMessages, which leaves every message on the
        /// queue. Each body is compared with Equals.
        /// </summary>
        public bool ContainsMessageBody(object messageBody)
        {
            return mMessageQueue.GetAllMessages().Any(aMessage => aMessage.Body.Equals(messageBody));
        }

        /// <summary>
        /// Any earlier subscription is disposed first, so repeated calls leave only one polling
        /// subscription.
        /// </summary>
        public void ListenForMessages()
        {
            DisposeTimer();
            mTimerDisposable = mIntervalObservable.Subscribe(OnTimerElapsed);            
        }

        public void Write(Object aObject)
        {
            EnsureExists();

            // The lock object is static, so sends from every wrapper instance in the process run
            // one at a time.
            lock (mSendLocker)
            {
                mMessageQueue.Send(aObject);
            }            
        }

        /// <summary>
        /// Timesout after 5ms
        /// </summary>
        public Object Read()
        {
            return ReadFromQueue(mReadTimeout, message => message.Body);
        }

        /// <summary>
        /// Timesout after 5ms
        /// </summary>
        public Stream ReadStream()
        {
            return ReadFromQueue(mReadTimeout, message => message.BodyStream);
        }

        public void Purge()
        {
            EnsureExists();
            mMessageQueue.Purge();
        }

        public bool IsEmpty()
        {
            EnsureExists();
            return MessageQueueUtilities.IsEmpty(mMessageQueue);
        }

        #endregion

        #region Private

        /// <summary>
        /// Dispose here also ends any polling subscription started by ListenForMessages. After
        /// that, the queue is re-created from the same path.
        /// </summary>
        private void EnsureExists()
        {
            if (!MessageQueue.Exists(mMessageQueue.Path))
            {
                Dispose();
                AssignQueue(mMessageQueue.Path);
            }
        }


        private void AssignQueue(string name)
        {
            mMessageQueue = MessageQueueUtilities.CreateQueue(name, mKnownTypes, mFormatter, false);
        }

        /// <summary>
        /// Exceptions from reading or from ReceiveMessage handlers are logged here and not
        /// rethrown, so a failing tick leaves the subscription in place.
        /// </summary>
        private void OnTimerElapsed(long interval)
        {
            try
            {
                Logger.Log(this, Level.Trace, "OnTimerElapsed start {0}", mMessageQueue.QueueName);
                var messages = TryReadAllMessages();
                if (messages.Any())
                {
                    Logger.Log(this, Level.Trace, "Received {0} messages on queue {1}", messages.Count, mMessageQueue.QueueName);
                    messages.ForEach(RaiseReceiveMessage);
                }
                Logger.Log(this, Level.Trace, "OnTimerElapsed end {0}", mMessageQueue.QueueName);
            }
            catch(Exception aException)
            {
                Logger.Log(this, Level.Error, "Error processing MSMQ message {0}", aException);
            }
        }

        /// <summary>
        /// Static, so only one wrapper in the process drains a queue at a time.
        /// </summary>
        private static readonly object mReadAllLock = new Object();

        private IList<object> TryReadAllMessages()
        {
            var messages = new List<object>();
            // TryEnter does not wait. A tick that finds another drain running returns an empty
            // list, and nothing is raised for that tick.
            if (Monitor.TryEnter(mReadAllLock))
            {
                try
                {
                    while (!IsEmpty())
                    {
                        messages.Add(Read());
                    }
                }
                finally
                {
                    Monitor.Exit(mReadAllLock);
                }
            }

            return messages;
        }

        private void RaiseReceiveMessage(object message)
        {
            if (ReceiveMessage != null)
            {
                ReceiveMessage(message);
            }
        }

        private void LogMsmqError(MessageQueueException exception)
        {
            // IOTimeout is what a receive on an empty queue raises within the 5 ms timeout, so it
            // is not logged.
            if (exception.MessageQueueErrorCode != MessageQueueErrorCode.IOTimeout)
            {
                Logger.Log(this, Level.Error,
                           "MSMQ error occurred on queue {0}.  ErrorCode:[{1}], MsmqErrorCode:[{2}], Exception:  {3}",
                           mMessageQueue.QueueName, exception.ErrorCode, exception.MessageQueueErrorCode, exception);
            }
        }

        private void DisposeTimer()
        {
            if (mTimerDisposable != null)
            {
                Logger.Log(this, Level.Trace, "MSMQ disposing timer");
                mTimerDisposable.Dispose();
                mTimerDisposable = null;
            }
        }

        private T ReadFromQueue<T>(TimeSpan receiveTimeOut, Func<Message, T> messageOp)
            where T : class
        {
            // A message that is received passes to messageOp, which picks Body or BodyStream. A
            // null message yields null without calling messageOp.
            return ReadFromQueue(queue =>
                                     {
                                         var message = queue.Receive(receiveTimeOut);
                                         return message == null ? null : messageOp(message);
                                     });
        }

        private T ReadFromQueue<T>(Func<MessageQueue, T> queueOp)
            where T : class
        {
            EnsureExists();

            // Any MessageQueueException is logged and turned into a null result, so callers of
            // Read and ReadStream get null on failure.
            try
            {
                return queueOp(mMessageQueue);
            } catch (MessageQueueException ex)
            {
                LogMsmqError(ex);
                return null;
            }            
        }

        private static readonly object mSendLocker = new object();
        #endregion
    }
}
