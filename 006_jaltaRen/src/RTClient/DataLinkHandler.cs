/*
 * Manages server-side monitors for media time, stream statistics and alarms, and sends data link
 * reset and alarm clear or force commands. It raises one event per matching server message. Add
 * methods build a MonitorMsg with an Add monitor type and, when persist is true, record it with
 * SaveMonitorMessage before sending. The one-argument Add overloads always persist. Remove methods
 * drop the saved entry under the matching Remove type, then send the removal.
 */
using System.Collections.Generic;
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class DataLinkHandler : RTSrvrMsgHandler, IDataLinkHandler
    {
        public event EventHandler<MediaTimeChangedEventArgs> MediaTimeChanged;
        public event EventHandler<StreamStatsChangedEventArgs> StreamStatsChanged;
        public event EventHandler<AlarmEventArgs> Alarms;

        /// <summary>
        /// Internal, so only code in this assembly creates the handler, bound to the given client.
        /// </summary>
        internal DataLinkHandler(RTClient client) : base(client) { }

        public void AddMediaTimeMonitor(Guid pkey)
        {
            VerifyConnection();
            // Delegates with persist set to true, so monitors added through this overload are
            // always saved.
            AddMediaTimeMonitor(pkey, true);
        }

        public void AddMediaTimeMonitor(Guid pkey, bool persist)
        {
            VerifyConnection();
            var cmd = new MonitorMsg(-1, pkey, MonitorType.AddPBXTime, persist);
            // Only persisted monitors are stored by SaveMonitorMessage; with persist false the
            // request is sent once and kept nowhere here.
            if (persist)
            {
                SaveMonitorMessage(cmd);
            }
            m_client.SendMsg(cmd);
        }

        public void RemoveMediaTimeMonitor(Guid pkey)
        {
            // The saved entry is dropped first, ahead of the connection check. The removal uses
            // RemovePBXTime, the type that pairs with AddPBXTime.
            RemoveMonitorMessage(MonitorType.RemovePBXTime, pkey);
            VerifyConnection();
            m_client.SendMsg(new MonitorMsg(pkey, MonitorType.RemovePBXTime));
        }

        public void AddStreamStatusMonitor(Guid pkey)
        {
            VerifyConnection();
            AddStreamStatusMonitor(pkey, true);
        }

        public void AddStreamStatusMonitor(Guid pkey, bool persist)
        {
            VerifyConnection();
            var cmd = new MonitorMsg(-1, pkey, MonitorType.AddStreamStats, persist);
            if (persist)
            {
                SaveMonitorMessage(cmd);
            }
            m_client.SendMsg(cmd);
        }

        public void RemoveStreamStatusMonitor(Guid pkey)
        {
            RemoveMonitorMessage(MonitorType.RemoveStreamStats, pkey);
            VerifyConnection();
            m_client.SendMsg(new MonitorMsg(pkey, MonitorType.RemoveStreamStats));
        }

        public void ResetDataLink(int node, StreamType streamType)
        {
            VerifyConnection();
            // checked makes the narrowing cast throw OverflowException for a node outside the
            // short range: 40000 throws, while 300 passes as 300.
            m_client.SendMsg(new ResetDataLinkMsg(-1, checked((short)node), streamType));
        }

        public void AddAlarmMonitor(Guid pkey)
        {
            VerifyConnection();
            AddAlarmMonitor(pkey, true);
        }

        public void AddAlarmMonitor(Guid pkey, bool persist)
        {
            VerifyConnection();
            var cmd = new MonitorMsg(-1, pkey, MonitorType.AddAlarm, persist);
            if (persist)
            {
                SaveMonitorMessage(cmd);
            }
            m_client.SendMsg(cmd);
        }

        public void RemoveAlarmMonitor(Guid pkey)
        {
            RemoveMonitorMessage(MonitorType.RemoveAlarm, pkey);
            VerifyConnection();
            m_client.SendMsg(new MonitorMsg(pkey, MonitorType.RemoveAlarm));
        }

        public void ClearAlarms(int node)
        {
            VerifyConnection();
            // The same checked narrowing as in ResetDataLink applies to node here.
            m_client.SendMsg(new ClearAlarmMsg(-1, checked((short)node)));
        }

        public void ForceAlarm(Guid pkey, uint alarm, bool active)
        {
            VerifyConnection();
            // alarm is a bit mask; the overload below builds it from a list of alarm types.
            m_client.SendMsg(new ForceAlarmMsg(-1, pkey, alarm, active));
        }

        public void ForceAlarm(Guid pkey, List<AlarmTypes> alarms, bool active) 
        {
            ForceAlarm(pkey, ConvertToAlarmFlag(alarms), active);
        }

        protected internal override void Handle(SrvrMsg msg)
        {
            // Messages of any other type are ignored.
            switch (msg.MsgType)
            {
                case SrvrMsgType.PBXTime:
                    OnMediaTimeChanged(msg as PBXTimeMsg);
                    break;
                case SrvrMsgType.StreamStats:
                    OnStreamStats(msg as StreamStatsMsg);
                    break;
                case SrvrMsgType.Alarm:
                    OnAlarms(msg as AlarmMsg);
                    break;
            }
        }

        protected void OnMediaTimeChanged(PBXTimeMsg msg)
        {
            if (MediaTimeChanged != null)
            {
                MediaTimeChanged(this, new MediaTimeChangedEventArgs(msg));
            }
        }

        protected void OnStreamStats(StreamStatsMsg msg)
        {
            if (StreamStatsChanged != null)
            {
                StreamStatsChanged(this, new StreamStatsChangedEventArgs(msg));
            }
        }

        protected void OnAlarms(AlarmMsg msg)
        {
            if (Alarms != null)
            {
                Alarms(this, new AlarmEventArgs(msg));
            }
        }

        /// <summary>
        /// ORs each alarm type's value into one mask: types valued 1 and 4 give 5, an empty list
        /// gives 0, and a repeated type leaves the mask unchanged. A null list throws when the
        /// foreach starts.
        /// </summary>
        protected uint ConvertToAlarmFlag(List<AlarmTypes> alarms)
        {
            uint result = 0;

            foreach(AlarmTypes alarm in alarms)
            {
                result = result | (uint)alarm;
            }

            return result;
        }
    }
}
