/*
 * Tracks per-queue state used when collecting from a MiTAI node: whether a path monitor is set,
 * when the queue's DND state should next be queried, and which DND state an outstanding query
 * expects. QueueStateReceived clears the waiting flag once the expected state arrives.
 * ShouldQueryDndState combines the query time, that flag and a collector-wide setting.
 * DeviceMonitorStats holds an error count and the time of the last MiTAI event.
 */
using System;


using jaltaRen.MiTAI;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector
{
    public class MitaiCollectorQueue : CollectorQueue
    {
        protected bool m_bPathMonitorSet;
        /// <summary>
        /// DateTime.MaxValue keeps ShouldQueryDndState false until a query time is assigned.
        /// </summary>
        protected DateTime m_dtQueryDNDState = DateTime.MaxValue;
        protected DeviceMonitorStats m_MiTAI_Stats = new DeviceMonitorStats();

        public MitaiCollectorQueue(int nodeID)
            : base(nodeID)
        {
            // New queues start valid and expect FeatureDisabled until a query sets another
            // expected state.
            m_bValid = true;
            ExpectedDndState = jaltaRen.CallControl.Events.FeatureState.FeatureDisabled;
        }

        public bool IsPathMonitorSet
        {
            get { return m_bPathMonitorSet; }
            set { m_bPathMonitorSet = value; }
        }

        public DateTime QueryDNDStateAt
        {
            get { return m_dtQueryDNDState; }
            set { m_dtQueryDNDState = value; }
        }

        public DeviceMonitorStats MitaiStats
        {
            get { return m_MiTAI_Stats; }            
        }

        public bool IsConfiguredForMiTAIMonitoring
        {
            get { return m_bConfiguredForMitaiMonitoring;}
        }

        public void QueueStateReceived(jaltaRen.CallControl.Events.FeatureState state)
        {
            // Any state other than ExpectedDndState leaves the queue waiting, so a late or
            // mismatched reply does not clear the flag.
            if (IsWaitingForQueueDndEvent && state == ExpectedDndState)
            {
                IsWaitingForQueueDndEvent = false;
            }
        }
        
        // true after making a query to MiTAI sub-system for requesting a state or sending state to agent
        public bool IsWaitingForQueueDndEvent { get; set; }

        // expected dnd state on the queue in response to a query      
        public jaltaRen.CallControl.Events.FeatureState ExpectedDndState { get; set; }

        public bool ShouldQueryDndState
        {
            // Due only once Utility.Now reaches QueryDNDStateAt, and then only if a query is
            // outstanding or the collector is set to always query.
            get { return Utility.Now >= QueryDNDStateAt && (IsWaitingForQueueDndEvent || Collector.GetInstance().AlwaysPerformMitaiQueryQueueDNDState); }
        }

    }

    public class DeviceMonitorStats
    {
        public int ErrorCount
        {
            get { return m_errorCount; }
            set { m_errorCount = value; }
        }

        protected int m_errorCount = 0;
        
        public DateTime LastMitaiEventReceived
        {
            get { return m_lastMitaiEventReceived; }
            set { m_lastMitaiEventReceived = value; }
        }

        /// <summary>
        /// Starts at the time the stats object is created, not at a real event.
        /// </summary>
        protected DateTime m_lastMitaiEventReceived = DateTime.Now; 
    }
}
