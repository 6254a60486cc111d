using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rtc.Sip;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Services.SipBroadcaster.Reporting;
using jaltaRen.Services.SipBroadcaster.Sip;
using Request = Microsoft.Rtc.Sip.Request;
using Response = Microsoft.Rtc.Sip.Response;


namespace jaltaRen.Services.SipBroadcaster.Listener
{
    /// <summary>
    ///     The sip message processor.
    /// </summary>
    public sealed class SipMessageProcessor : ISipMessageProcessor, IDisposable
    {
        /// <summary>
        ///     The m locker.
        /// </summary>
        private readonly object mLocker = new object();

        /// <summary>
        ///     The m message processing thread handle.
        /// </summary>
        private readonly AutoResetEvent mMessageProcessingThreadHandle = new AutoResetEvent(false);

        /// <summary>
        ///     The m serializer.
        /// </summary>
        private readonly ISipMessageSerializer mSerializer;

        /// <summary>
        ///     The m reporting.
        /// </summary>
        private readonly IReporting mReporting;

        /// <summary>
        ///     The m sip messages.
        /// </summary>
        private readonly Queue<SipMessage> mSipMessages = new Queue<SipMessage>();

        /// <summary>
        /// The m message processing thread.
        /// </summary>
        private readonly Thread mMessageProcessingThread;

        /// <summary>
        /// The m is disposed.
        /// </summary>
        private volatile bool mIsDisposed;

        /// <summary>
        ///     Initializes a new instance of the <see cref="SipMessageProcessor" /> class.
        /// </summary>
        /// <param name="reporting">
        ///     The reporting.
        /// </param>
        /// <param name="serializer">
        ///     The serializer.
        /// </param>
        public SipMessageProcessor(IReporting reporting, ISipMessageSerializer serializer)
        {
            if (reporting == null)
            {
                throw new ArgumentNullException("reporting");
            }
            if (serializer == null)
            {
                throw new ArgumentNullException("serializer");
            }
            mReporting = reporting;
            mSerializer = serializer;

            // The worker thread is started in the constructor and runs until Dispose. It is not a
            // background thread, so if Dispose is never called the process cannot exit.
            this.mMessageProcessingThread = new Thread(this.ProcessSipMessages)
                                          {
                                              Name = "SipMessageProcessorThread"
                                          }
            ;
            this.mMessageProcessingThread.Start();
        }

        /// <summary>
        ///     Enqueue.
        /// </summary>
        /// <param name="request">
        ///     The request.
        /// </param>
        public void Enqueue(Request request)
        {
            // The queue is filled on a thread-pool task so the caller's SIP thread is not blocked
            // by the lock. Because of this, two messages enqueued close together may reach the
            // queue in a different order than they were sent.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                lock (this.mLocker)
                {
                    // The timestamp is taken under the lock when the task runs, not when Enqueue
                    // is called.
                    SipMessage sipMessage = new SipRequest(request)
                    {
                        Timestamp = Stopwatch.GetTimestamp()
                    };

                    this.mSipMessages.Enqueue(sipMessage);
                    if (!this.mIsDisposed)
                    {
                        this.mMessageProcessingThreadHandle.Set();
                    }
                }

            }
            );
        }

        /// <summary>
        ///     Enqueue.
        /// </summary>
        /// <param name="response">
        ///     The response.
        /// </param>
        /// <param name="originalRequest">
        ///     The original request.
        /// </param>
        public void Enqueue(Response response, Request originalRequest)
        {

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                lock (this.mLocker)
                {
                    SipMessage sipMessage = new SipResponse(response, originalRequest)
                    {
                        Timestamp = Stopwatch.GetTimestamp()
                    };

                    this.mSipMessages.Enqueue(sipMessage);
                    if (!this.mIsDisposed)
                    {
                        this.mMessageProcessingThreadHandle.Set();
                    }
                }
            }
            );
        }

        /// <summary>
        ///     Enqueue.
        /// </summary>
        /// <param name="sipMessage">
        ///     The sip message.
        /// </param>
        public void Enqueue(SipMessage sipMessage)
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                lock (this.mLocker)
                {
                    // This overwrites any timestamp that came with the message, so replayed
                    // messages get the time they were queued.
                    sipMessage.Timestamp = Stopwatch.GetTimestamp();
                    this.mSipMessages.Enqueue(sipMessage);
                    if (!this.mIsDisposed)
                    {
                        this.mMessageProcessingThreadHandle.Set();
                    }
                }
            }
            );
        }

        private void ProcessSipMessages()
        {
            // This local batch lets the shared queue be drained quickly under the lock, so the
            // slow serialize and publish work runs without holding it.
            var sipMessageQ = new Queue<SipMessage>();

            while (!this.mIsDisposed)
            {
                try
                {

                    lock (this.mLocker)
                    {
                        while (this.mSipMessages.Count > 0)
                        {
                            sipMessageQ.Enqueue(this.mSipMessages.Dequeue());
                        }
                    }


                    if (sipMessageQ.Count > 0)
                    {
                        while (sipMessageQ.Count > 0)
                        {
                            SipMessage sipmessage = sipMessageQ.Dequeue();

                            // The message is serialized before it is published. If either step
                            // throws, the error is logged and the rest of the batch is still
                            // processed.
                            try
                            {
                                this.mSerializer.Serialize(sipmessage);

                                mReporting.PublishSIPMessage(sipmessage);
                            }
                            catch (Exception exception)
                            {
                                Logger.Log(Level.Critical, "Error processing SipMessage: {0}", exception.ToString());
                            }

                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.Log(Level.Critical, "Error processing SipMessage: {0}", exception.ToString());
                }
                finally
                {
                    sipMessageQ.Clear();
                    // An AutoResetEvent keeps one pending signal. Messages enqueued while a batch
                    // is being processed leave the event set, so the next wait returns at once and
                    // those messages are not stranded.
                    this.mMessageProcessingThreadHandle.WaitOne();

                }
            }
        }

        ///<summary>
        ///     Waits until the sipmessages queue is empty.
        ///</summary>
        public void Flush()
        {
            // The loop reads Count without the lock and checks only the shared queue. It can
            // return while the last batch is still being serialized or published.
            while (this.mSipMessages.Count > 0)
            {
                Thread.Sleep(1);
            }
        }

        /// <summary>
        ///     Performs application-defined tasks associated with freeing, releasing, or resetting
        ///     unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (this.mIsDisposed)
            {
                return;
            }

            // The flag is set before the event is signalled, so the woken loop sees it and exits.
            this.mIsDisposed = true;

            Logger.Log(Level.Information, "Disposing resources...");

            try
            {
                this.mMessageProcessingThreadHandle.Set();
                // The wait is at most one second. If the thread is still busy after that, the
                // handle is left open for it.
                bool stopped = this.mMessageProcessingThread.Join(1000);
                lock (this.mLocker)
                {
                    if (stopped)
                    {
                        this.mMessageProcessingThreadHandle.Close();
                    }
                    this.mSipMessages.Clear();
                }

                Logger.Log(Level.Information, "Resources disposed successfully.");
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Critical, "Error disposing resources: {0}", exception);
            }
        }
    }
}
