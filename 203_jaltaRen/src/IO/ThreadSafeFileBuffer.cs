/*
 * Items from any thread go into a lock-free queue and are written to the file one per line. A
 * timer drains the queue every few seconds, and Dispose drains it once more. A shared lock keeps a
 * timer drain and disposal from running at the same time.
 */
namespace jaltaRen.IO
{
    using System;
    using System.Collections.Concurrent;
    using System.IO;
    using System.Threading;
    
    /// <summary>
    /// Truly Thread Safe File Buffer 
    /// </summary>
    public class ThreadSafeFileBuffer<T> : IDisposable
    {
        private readonly StreamWriter m_writer;
        private readonly ConcurrentQueue<T> m_buffer = new ConcurrentQueue<T>();
        private readonly Timer m_timer;
        private readonly object m_sync = new object();
        private bool m_disposed;

        /// <summary>
        /// The first flush comes one period after construction and then repeats each period, every
        /// 5 seconds by default.
        /// </summary>
        public ThreadSafeFileBuffer(string filePath, int flushFrequencyInSeconds = 5)
        {
            m_writer = new StreamWriter(filePath);

            var ts = TimeSpan.FromSeconds(flushFrequencyInSeconds);
            this.m_timer = new Timer(this.FlushBuffer, null, ts, ts);
        }

        public void AddResult(T result)
        {
            this.m_buffer.Enqueue(result);
        }

        public void Dispose()
        {
            this.m_timer.Dispose();
            lock (this.m_sync)
            {
                this.FlushBuffer();
                // This is set before the writer is disposed, so a timer callback already waiting
                // on the lock returns instead of writing to a closed writer.
                this.m_disposed = true;
                this.m_writer.Dispose();
            }
        }

        private void FlushBuffer(object unused = null)
        {
            lock (this.m_sync)
            {
                if (this.m_disposed)
                {
                    return;
                }

                T line;
                while (this.m_buffer.TryDequeue(out line))
                {
                    this.m_writer.WriteLine(line);
                }

                this.m_writer.Flush();
            }
        }
    }
}
