/*
 * Counts events per client and per EVENT_TYPE for benchmarking, and writes a snapshot of every
 * counter to the log at most once per 30 seconds. BenchmarkStats owns one ClientStats per client.
 * Callers fetch a client's counters through the indexer, which also drives the periodic log, then
 * call IncrementValue on them. GetStatTotals and ToString read the counters without taking the
 * lock.
 */
using System;
using System.Threading;
using System.Text;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTClient;

#pragma warning disable 1591

namespace jaltaRen.Realtime
{
    public class BenchmarkStats
    {
        private ClientStats[] m_clientStats;
        /// <summary>
        /// Starts 30 seconds in the past so the first indexer access is already at the logging
        /// threshold.
        /// </summary>
        private DateTime m_lastChecked = DateTime.Now.Subtract(TimeSpan.FromSeconds(30));
        private object m_lock = new object();

        public BenchmarkStats(int clients)
        {
            m_clientStats = new ClientStats[clients];
            for (int i = 0; i != m_clientStats.Length; i++)
            {
                m_clientStats[i] = new ClientStats();
            }
        }

        public ClientStats this[int index]
        {
            get
            {
                lock (m_lock)
                {
                    // Compares raw ticks; the check and the timestamp update share the lock so two
                    // threads cannot both see the old time and log twice.
                    if (DateTime.Now.Ticks - m_lastChecked.Ticks > TimeSpan.FromSeconds(30).Ticks)
                    {
                        Logger.Log(Level.Info, "{0} - {1}", "Benchmark Stats", this.ToString());
                        m_lastChecked = DateTime.Now;
                    }
                }

                return m_clientStats[index];
            }
        }

        /// <summary>
        /// Sums one event type across all clients, e.g. counts 2, 0 and 5 give 7.
        /// </summary>
        public int GetStatTotals(EVENT_TYPE type)
        {
            int total = 0;

            for (int i = 0; i != m_clientStats.Length; i++)
            {
                total += m_clientStats[i].GetValue(type);
            }

            return total;
        }

        public override string ToString()
        {
            StringBuilder temp = new StringBuilder(500);

            temp.AppendFormat("\r\n");
            for (int i = 0; i != m_clientStats.Length; i++)
            {
                temp.AppendFormat("CLIENT {0:00}: {1}\r\n",i, m_clientStats[i].ToString());
            }

            return temp.ToString();
        }
    }

    public class ClientStats
    {
        public int[] m_eventStats;
        public ClientStats()
        {
            // One slot per EVENT_TYPE value from 0 up to ONACDSMDRStreamEvent, so that member must
            // stay last in the enum.
            m_eventStats = new int[(int)EVENT_TYPE.ONACDSMDRStreamEvent + 1];
        }

        public void IncrementValue(EVENT_TYPE type)
        {
            // Interlocked keeps increments made at the same time on different threads from being
            // lost.
            Interlocked.Increment(ref m_eventStats[(int)type]);
        }

        public int GetValue(EVENT_TYPE type)
        {
            return m_eventStats[(int)type];
        }

        public override string ToString()
        {
            StringBuilder temp = new StringBuilder(500);

            for (int i = 0; i != m_eventStats.Length; i++)
            {
                if (i == m_eventStats.Length - 1)
                {
                    temp.AppendFormat("{0}", m_eventStats[i]);
                }
                else
                {
                    temp.AppendFormat("{0},", m_eventStats[i]);
                }
            }

            return temp.ToString();
        }
    }
}
