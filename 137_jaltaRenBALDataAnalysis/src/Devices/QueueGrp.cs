using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    /// <summary>
    /// Represents a logical group of Queue(s)
    /// </summary>
    public abstract class QueueGrp : Device
    {
        /// <summary>
        /// Queues that have been added to QueueGroup
        /// </summary>
        protected Dictionary<String, Queue> m_Queues;
        /// <summary>
        /// Represents agents part of this group
        /// </summary>
        /// 
        protected Dictionary<String, Agent> m_Agents;
        /// <summary>
        /// Represents extensions part of this group
        /// </summary>
        /// 
        protected Dictionary<String, Extn> m_Extns;
 
        /// <summary>
        /// indicate if this queueGrp represents virtual agents
        /// </summary>
        protected bool m_IsVirtual;
        /// <summary>
        /// Called when the ACD date of a media server changes
        /// </summary>
        /// <param name="mediaServer">Media server whose ACD date changed</param>
        public abstract void ACDDateChanged(MediaServer mediaServer);
        /// <summary>
        /// Queues that have been added to QueueGroup
        /// </summary>
        public Dictionary<String, Queue> Queues
        {
            get
            {
                return m_Queues;
            }
        }
        /// <summary>
        /// Represents agents part of this group
        /// </summary>
        /// 
        public Dictionary<String, Agent> Agents
        {
            get
            {
                return m_Agents;
            }
        }
        public Dictionary<String, Extn> Extns
        {
            get
            {
                return m_Extns;
            }
        }
        /// <summary>
        /// If true then this is a virual agent group
        /// </summary>
        public bool IsVirtual
        {
            get
            {
                return m_IsVirtual;
            }
        }
        /// <summary>
        /// Interval Queue Data Manager
        /// </summary>
        public StatsQueueIntervalDataMgr IntervalData
        {
            get;
            protected set;
        }
        /// <summary>
        /// Queue Totals
        /// </summary>
        public QueueTotalsData QueueTotals
        {
            get;
            protected set;
        }
        /// <summary>
        /// The queue now data
        /// </summary>
        public StatsQueueNowData QueueNow
        {
            get;
            protected set;
        }
        /// <summary>
        /// The queue group now data
        /// </summary>
        public Statistics.StatsQueueGrp.StatsQueueGroupNowData QueueGroupNow
        {
            get;
            set;
        }
        /// <summary>
        /// Returns true if the credits associated to this device are event driven.
        /// </summary>
        public override bool IsCredittingEventBased
        {
            // Any single member queue with event-based crediting makes the whole group
            // event-based. With no queues the result is false.
            get
            {
                // iterate through all queues
                if (m_Queues != null)
                {
                    foreach (var q in m_Queues.Values)
                    {
                        if (q.IsCredittingEventBased)
                        {
                            return true; // return true if atleast one queue member has crediting device for AgentStateChange event enabled
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pKey">Key in config DB for config data   eg. tblConfig_SwitchClusterDevice</param>
        /// <param name="mediaServer">Media server the device is on</param>
        /// <param name="iD">mediaServer Assigned ID </param>
        /// <param name="name">Friendily name of Device</param>
        /// <param name="deviceMgr">Device manager for Device</param>
        protected QueueGrp(Guid pKey, MediaServer mediaServer, String iD, String name, StatisticMgr deviceMgr) : 
            base(DeviceTypes.QueueGroup, pKey, mediaServer, iD, name, deviceMgr)
        {
            m_Queues = new Dictionary<string, Queue>();
            m_Agents = new Dictionary<string, Agent>();
            m_Extns = new Dictionary<string, Extn>();
            m_IsVirtual = false;
        }
        /// <summary>
        /// Loads device configuration from DB
        /// </summary>
        /// <returns>True on success</returns>
        public override bool Load()
        {
            var retVal = false;

            try
            {
                // The group row must exist before anything is cleared, so a missing row leaves the
                // previously loaded members in place.
                var grpConfig = Global.YoursiteDS.tblConfig_QueueGroup.FindByPkey(PKey);

                if (grpConfig == null)
                {
                    Logger.Log(Level.ONLY_FLAG, "Cannot find config row for Queue Group with pkey {0}", PKey);
                    return false;
                }
                m_IsVirtual = grpConfig.IsVirtual;
                // All three maps are cleared and rebuilt, so calling Load again reflects the
                // current configuration rather than adding to the old members.
                m_Queues.Clear();
                m_Agents.Clear();
                m_Extns.Clear();
                foreach (var member in grpConfig.GettblConfig_QueueGroupMembersRows())
                {
                    // A member that is not a Queue, or is not loaded yet, is skipped silently
                    // rather than failing the whole group.
                    var que = DeviceManager.GetDeviceByPkey(member.FKQueue) as Queue;

                    // executes if queue is not null and not historical
                    if (que != null && !que.IsHistorical)
                    {
                        // Add throws on a duplicate key. The exception is caught below, so Load
                        // returns false and the rest of the group stays unloaded.
                        m_Queues.Add(que.MakeKey(), que);
                        // add queue group to queues
                        que.AddQueueGrp(this);

                        // Ring groups contribute voice extensions instead of agents. The continue
                        // below also skips the agent group linking for ring groups.
                        if (que.IsRingGroup)
                        {
                            // add voice extn to queueGroups
                            var ring = que as RingGroup;
                            foreach (VoiceExtn vc in ring.Extensions.Values)
                            {
                                var key = vc.MakeKey();
                                // The same extension can belong to several member queues. This
                                // check keeps each one in the map once and registers this group
                                // with it only once.
                                if (!m_Extns.ContainsKey(key))
                                {
                                    m_Extns.Add(key, (Extn)vc);
                                    vc.AddQueueGroup(this);
                                }
                            }
                            continue;
                        }
                        else
                        {
                            // add agents to queueGroups
                            foreach (Agent ag in que.Agents.Values)
                            {
                                var key = ag.MakeKey();
                                // The same agent can belong to several member queues. This check
                                // keeps each one in the map once and registers this group with it
                                // only once.
                                if (!m_Agents.ContainsKey(key))
                                {
                                    m_Agents.Add(ag.MakeKey(), ag);
                                    ag.AddQueueGroup(this);
                                }
                            }
                        }
                        // add agent groups to queue groups
                        foreach (AgentGrp grp in que.AgentGrps.Values)
                        {
                            grp.AddQueueGrp(this);
                        }
                    }
                }
                
                // Success is set before the now and totals loads. If either throws, the catch
                // leaves retVal true even though the stats were not loaded.
                retVal = true;
                // update queue group now
                QueueGroupNow.Load();
                // update queue group totals
                QueueTotals.Load();
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
            return retVal;
        }
        /// <summary>
        /// Zero all QueueGrp stats
        /// </summary>
        public override void ResetStats()
        {
            // QueueNow must be set by the subclass, because it is dereferenced without a null
            // check.
            QueueNow.ResetStats();
            // Interval data is reset to the media server's current ACD time. When there is no
            // media server, the time for media "0" is used.
            if (IntervalData != null && StatisticManager != null)
                IntervalData.ResetStats(MediaServer != null ? StatisticManager.GetACDTimeByMedia(MediaServer.ID) : StatisticManager.GetACDTimeByMedia("0"));
        }
        /// <summary>
        /// Credit time
        /// </summary>
        /// <param name="seconds">Seconds of time, no milliseconds</param>
        public void PulseTime(double seconds)
        {
            QueueNow.PulseTime(seconds);
        }
        /// <summary>
        /// Called when state of an agent changes
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Agent state change details</param>
        public void OnAgentStateChanged(object sender, jaltaRen.BAL.DataAnalysis.Statistics.EventArguments.AgentStateChangedEventArgs e)
        {
            QueueNow.CreditAgentData(e);
        }
        /// <summary>
        /// Called when state of an extention changes
        /// </summary>
        /// <param name="extn">Extension whose state changed</param>
        /// <param name="oldState">Previous state</param>
        /// <param name="newState">New state</param>
        public void OnExtnStateChanged(Extn extn, AgentStates oldState, AgentStates newState)
        {
            QueueGroupNow.ExtensionStateChanged(extn, oldState, newState);
        }
    }
}
