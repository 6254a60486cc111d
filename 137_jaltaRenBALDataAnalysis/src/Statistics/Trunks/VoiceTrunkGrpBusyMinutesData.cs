/*
 * Combines the busy-minute masks of a trunk group's members for one interval into two figures: the
 * peak number of trunks busy in any minute, and the number of minutes in which every member was
 * busy. CreditInterval stores each trunk's latest mask by key and marks the figures stale. The
 * getters and Flush recompute them through UpdateValues only when stale, and Flush then sends them
 * to the voice device stat stream.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Framework.Common.Logging;
namespace jaltaRen.BAL.DataAnalysis.Statistics.Trunks
{
    public class VoiceTrunkGrpBusyMinutesData : IntervalData 
    {
        private int m_MaxTrunks;
        private int m_BusyMinutes;
        private bool m_OldStats;
        /// <summary>
        /// Latest BusyPeak1 mask per member, keyed by the trunk's MakeKey value; only trunks that
        /// reported traffic appear here.
        /// </summary>
        private Dictionary<string,int> m_Trunks;
        private TrunkGrp m_TrunkGrp;
        public int TotalMembers
        {
            get
            {
                return m_TrunkGrp.Trunks.Count;
            }
        }
        public int TotalMembersWithTraffic
        {
            get
            {
                return m_Trunks.Count;
            }
        }
        public int PeakTrunksUsed
        {
            get 
            {
                if (m_OldStats == true)
                {
                    this.UpdateValues();
                }
                return this.m_MaxTrunks; 
            }
        }
        public int BusyMinutes 
        {
            get
            {
                if (m_OldStats == true)
                {
                    this.UpdateValues();
                }
                return this.m_BusyMinutes; 
            }
        }
        public VoiceTrunkGrpBusyMinutesData(TrunkGrp trunkGrp, DateTime time)
            : base(time,trunkGrp)
        {
            m_Trunks = new Dictionary<string, int>();
            if (DeviceTypes.TrunkGroup != trunkGrp.Type)
                throw new Exception("Device must be a trunk group");
            m_TrunkGrp = trunkGrp;
            if (m_TrunkGrp == null)
                throw new Exception("Cast to a TrunkGrp device failed");
            m_OldStats = false;
        }
        public VoiceTrunkGrpBusyMinutesData CreditInterval(VoiceTrunkByPeriodData data)
        {
            // A null key raises ArgumentNullException, which is logged. The interval is still
            // marked dirty and stale below.
            try 
            {
                //I realize this looks wrong, but its simply storing the largest trunk busy mask per period.
                m_Trunks[data.Device.MakeKey()] = data.BusyPeak1;
            }
            catch (ArgumentNullException ex)
            {
                Logger.Log(Framework.Common.Logging.Level.error, "{0} {1}", ex.Message, ex.StackTrace);
            }
            this.Dirty = true;
            this.m_OldStats = true;
            return this;
        }

        public override bool Flush()
        {
            bool rVal = base.Flush();
            if (rVal && Dirty)
            {
                if (m_OldStats == true)
                {
                    this.UpdateValues();
                }
                rVal = this.Device.StatisticManager.VoiceDeviceStatStream.UpdateTrunkGroupBusyMinutes(this);
            }
            // Dirty is cleared after every call, whether or not the base flush or the stream
            // update succeeded.
            Dirty = false;
            return rVal;

        }

        private void UpdateValues()
        {
            // Counts, for each of the 15 minute bins, how many recorded trunks have that bit set.
            // Example: a group of 2 trunks with masks 3 and 2 gives busyInt[0]=1 and busyInt[1]=2,
            // so PeakTrunksUsed is 2 and BusyMinutes is 1, the one bin whose count reaches
            // TotalMembers.
            int [] busyInt = new int[15];
            int [] busy = {1,2,4,8,16,32,64,128,256,512,1024,2048,4096,8192,16384};
            int maxInt;
            int minInt;

            foreach (int i in this.m_Trunks.Values)
            {
                for (int j = 0; j < 15; j++)
                {
                    if(0 < (i & busy[j]))
                        busyInt[j]++;
                }
            }
            maxInt = 0;
            minInt = 0;
            for (int i = 0; i < 15; i++)
            {
                if (busyInt[i] > maxInt)
                    maxInt = busyInt[i];
                // TotalMembers counts all trunks in the group, not only those with traffic. With
                // an empty group every bin passes, and BusyMinutes is 15.
                if (busyInt[i] >= TotalMembers)
                    minInt++;
            }
            m_MaxTrunks = maxInt;
            m_BusyMinutes = minInt;
            m_OldStats = false;
        }      
    }
}
