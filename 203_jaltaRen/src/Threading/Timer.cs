using System.Threading;

namespace jaltaRen.Threading
{
    /// <summary>
    /// Runs a callback on its own background thread, sleeping Interval milliseconds before each
    /// call, until Stop aborts the thread.
    /// </summary>
    public class Timer
    {
        protected string m_name = string.Empty; // Default to an empty string.
        protected TimerCallback m_callback;
        protected int m_delay;
        protected int m_interval = 1000;    // Property default value.
        protected Thread m_worker;
        protected object m_state;

        public Timer(TimerCallback callback, int interval)
            : this(callback, null, interval)
        {
        }

        public Timer(TimerCallback callback, object state, int interval)
        {
            m_callback = callback;
            m_state = state;
            m_delay = 0;
            m_interval = interval;
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public int Delay
        {
            get { return m_delay; }
            // The setter ignores the value, so Delay always reads 0.
            set { }
        }

        public int Interval
        {
            get
            {
                lock (this)
                {
                    return m_interval;
                }
            }
            set
            {
                lock (this)
                {
                    m_interval = value;
                }
            }
        }

        public bool IsRunning
        {
            get
            {
                lock (this)
                {
                    return m_worker != null && m_worker.IsAlive;
                }
            }
        }

        public void Start()
        {
            if (!IsRunning)
            {
                // A new thread is created on each Start; Start while the old thread is alive does
                // nothing, so there is only one worker at a time.
                m_worker = new Thread(Run);
                m_worker.Name = m_name;
                // As a background thread it does not keep the process alive on exit.
                m_worker.IsBackground = true;
                m_worker.Start();
            }
        }

        public void Stop()
        {
            if (IsRunning)
            {
                // Thread.Abort raises ThreadAbortException inside Run; Run resets it and leaves
                // the loop, so the thread ends quietly.
                m_worker.Abort();
            }
        }

        public override string ToString()
        {
            string name = (m_name != null) ? m_name : string.Empty;
            string method = (m_callback != null && m_callback.Method != null)
                ? m_callback.Method.Name : string.Empty;
            return name + " - " + method;
        }

        protected void Run()
        {
            while (true)
            {
                try
                {
                    // Interval is read at the top of each pass, so a new value takes effect after
                    // the current sleep ends.
                    Thread.Sleep(m_interval);
                    // Any exception other than an abort is swallowed, so one failing callback
                    // never ends the timer.
                    m_callback(m_state);
                }
                catch (ThreadAbortException)
                {
                    // Without ResetAbort the runtime would rethrow the abort at the end of the
                    // catch block; ResetAbort lets the break end the loop normally.
                    Thread.ResetAbort();
                    break;
                }
                catch
                {
                }
            }
        }
    }
}
