/*
 * Queues messages of a reference type and hands them one at a time to ProcessMessageEvent
 * subscribers from a dedicated background thread. Enqueue adds under m_msgSyncLock and drops
 * messages once a nonzero MaxBufferSize is reached. The worker loop dequeues under the same lock,
 * fires the event, then waits DataRate while messages remain or PollingRate when the queue is
 * empty. With PulseEnabled the event fires on every pass, carrying null when nothing was queued.
 * Start launches the loop; Stop clears the running flag, wakes the wait and joins with a bounded
 * timeout.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQInterfaces;
using System.Threading;
using System.Collections.Generic;

namespace jaltaRen.IQFramework
{
    public class MessageBuffer<T> where T : class
    {
        public event EventHandler<MessageBufferEventArgs<T>> ProcessMessageEvent;

        //******************************/
        //* Support Private Member
        //******************************/
        protected Queue<T> m_msgQueue;
        protected int m_maxBufferSize;
        protected int m_pollingRate;
        protected int m_dataRate;
        protected bool m_pulseEnabled;
        protected string m_loggingHeader;
        protected Thread m_thread = null;
        protected bool m_running = false;

        //******************************/
        //* Public Properties:
        //******************************/
        public bool PulseEnabled
        {
            get { return m_pulseEnabled; }
            set { m_pulseEnabled = value; }
        }

        public int PollingRate
        {
            get { return m_pollingRate; }

            set
            {
                // A negative value resets the rate to 100 before throwing, so the property keeps a
                // usable value. Because the constructor goes through these setters, a negative
                // rate also makes construction throw.
                if (value < 0)
                {
                    m_pollingRate = 100;
                    throw new ArgumentOutOfRangeException("PollingRate", value, "PollingRate value must be non-negative");
                }

                m_pollingRate = value;
            }
        }

        public int DataRate
        {
            get { return m_dataRate; }
            set
            {

                if (value < 0)
                {
                    m_dataRate = 100;
                    throw new ArgumentOutOfRangeException("DataRate", value, "DataRate value must be non-negative");
                }

                m_dataRate = value;
            }
        }

        public int BufferSize
        {
            get
            {
                int bufferSize = 0;
                // Read under the lock because the worker thread dequeues at the same time.
                lock (m_msgSyncLock)
                {
                    bufferSize = m_msgQueue.Count;
                }
                return bufferSize;
            }

        }

        public int MaxBufferSize
        {
            get { return m_maxBufferSize; }
            set { m_maxBufferSize = value; }
        }

        public bool BufferEmpty
        {
            get
            {
                bool bufferEmpty = false;

                lock (m_msgSyncLock)
                {
                    if (m_msgQueue.Count == 0)
                    {
                        bufferEmpty = true;
                    }
                }

                return bufferEmpty;
            }
        }

        /// <summary>
        /// The buffer's log lines, under its LoggingHeader, when anyone subscribes; else they go
        /// to the Logger.
        /// </summary>
        public event EventHandler<TelephonyLogEventArgs> LogEvent;

        /// <summary>
        /// Subscribers receive header, level, message and exception together. Without subscribers,
        /// a call with an exception logs only the exception, not the message.
        /// </summary>
        private void Log(Level level, string message, Exception exception = null)
        {
            // Copied to a local so an unsubscribe on another thread cannot null it between the
            // check and the call.
            var handlers = LogEvent;
            if (handlers != null)
                handlers(this, new TelephonyLogEventArgs(m_loggingHeader, level, message, exception));
            else if (exception != null)
                Logger.Log(exception);
            else
                Logger.Log(level, "{0}", message);
        }

        public string LoggingHeader
        {
            get { return m_loggingHeader; }
            set { m_loggingHeader = value; }
        }

        /// <summary>
        /// Defaults are a data rate of 200, a polling rate of 500, no pulse and no size limit.
        /// </summary>
        public MessageBuffer()
            : this(200, 500, false)
        { }

        public MessageBuffer(int dataRate, int pollingRate, bool pulseEnabled)
            : this(dataRate, pollingRate, pulseEnabled, 0, 20)
        { }

        public MessageBuffer(int dataRate, int pollingRate, bool pulseEnabled, int maxBufferSize)
            : this(dataRate, pollingRate, pulseEnabled, maxBufferSize, 20)
        { }


        protected object m_msgSyncLock = new object();

        /// <summary>
        /// Only Stop sets this, so it cuts the worker's wait short at shutdown; Enqueue does not
        /// wake the worker.
        /// </summary>
        protected AutoResetEvent m_resetEvent = new AutoResetEvent(false);

        /// <summary>
        /// initBufferSize only sets the queue's starting capacity, and a maxBufferSize of 0 means
        /// no limit.
        /// </summary>
        public MessageBuffer(int dataRate, int pollingRate, bool pulseEnabled, int maxBufferSize, int initBufferSize)
        {
            DataRate = dataRate;
            PollingRate = pollingRate;
            m_pulseEnabled = pulseEnabled;
            m_maxBufferSize = maxBufferSize;
            m_msgQueue = new Queue<T>(initBufferSize);
        }



        public void Enqueue(T msg)
        {

            lock (m_msgSyncLock)
            {
                // Zero disables the cap. For example, with a cap of 3 and 3 messages queued, a
                // fourth is logged and dropped.
                if (m_maxBufferSize == 0 || m_msgQueue.Count < m_maxBufferSize)
                {
                    m_msgQueue.Enqueue(msg);
                }
                else
                {
                    Log(Level.Warning, string.Format("Buffer has maxed out [{0}]. Dropping record [{1}]", m_maxBufferSize.ToString(), msg.ToString()));
                }
            }
        }

        public void Start()
        {

            // m_running also drives the loop, so calling Start after Stop creates a fresh thread.
            if (!m_running)
            {
                m_thread = new Thread(new ThreadStart(ProcessMessages));

                //* Name the thread for better diagnostic debugging
                m_thread.Name = string.Format("[{0}] - MessageBuffer", m_loggingHeader);
                // A background thread, so a running buffer does not keep the process alive.
                m_thread.IsBackground = true;

                m_running = true;
                m_thread.Start();
                Log(Level.Verbose, "Started MessageBuffer");
            }
        }

        public void Stop()
        {

            try
            {
                m_running = false;
                m_resetEvent.Set();

                // Join waits five times the longer rate; with the defaults of 200 and 500 that is
                // 2500 ms.
                var waitinterval = System.Math.Max(m_dataRate, m_pollingRate) * 5;
                Log(Level.Verbose, string.Format("Waiting up to {0} milliseconds for Message Buffer to finish.", waitinterval));

                if (m_thread.Join(waitinterval))
                {
                    Log(Level.Info, "Message Buffer has gracefully finished.");
                }
                else
                {
                    Log(Level.Warning, "Message Buffer Did not finish. Attempting an abort.");
                    m_thread.Abort();
                }
            }
            catch (Exception ex)
            {
                Log(Level.Error, ex.Message, ex);
            }
        }

        public override string ToString()
        {
            // Returns the worker's managed thread id once Start has created the thread.
            string id = "NOTSTARTED";

            try
            {
                if (m_thread != null)
                {
                    id = m_thread.ManagedThreadId.ToString();
                }

            }
            catch (Exception ex)
            {
                Log(Level.Error, ex.Message, ex);
            }

            return id;
        }

        protected virtual void ProcessMessages()
        {

            while (m_running)
            {
                T msg = default(T);

                lock (m_msgSyncLock)
                {
                    // Only one message is taken per pass. At a DataRate of 200 ms, a backlog
                    // drains at about five messages a second at most.
                    if (m_msgQueue.Count > 0)
                    {
                        msg = m_msgQueue.Dequeue();
                    }
                }

                // A null message fires only when pulsing, so subscribers must accept a null Msg in
                // that case.
                if (msg != null || m_pulseEnabled)
                {
                    // Fired synchronously on the worker thread, so a slow handler delays the next
                    // dequeue.
                    EventHelper.FireEvent<MessageBufferEventArgs<T>>(ProcessMessageEvent, new MessageBufferEventArgs<T>(msg));
                }

                //******************************************/
                //* When buffer is empty, we use the pollingRate
                //* to check to see when msg are present. This
                //* will generally be a little slower than the
                //* data rate.
                if (BufferEmpty)
                {
                    // WaitOne returns early when Stop sets the event, so the loop ends promptly.
                    m_resetEvent.WaitOne(m_pollingRate, false);
                }
                else
                {
                    m_resetEvent.WaitOne(m_dataRate, false);
                }
            }

        }

        /// <summary>
        /// Lets derived loops raise the event, because a field-like event cannot be invoked outside
        /// its declaring class.
        /// </summary>
        protected void FireProcessMessageEvent(MessageBufferEventArgs<T> messageBufferEventArgs)
        {
            EventHelper.FireEvent<MessageBufferEventArgs<T>>(ProcessMessageEvent, messageBufferEventArgs);
        }

    }

}
