/*
 * Supplies live clock offsets between two nodes and appends hourly node-time records to the daily
 * files that the replay base class reads back. GetDelta replaces the file lookup with the current
 * ACDTime of each node's device from the StatisticMgr. Load does nothing, because live values need
 * no files. FileNodeTimes can be called repeatedly but writes a block only when the clock hour
 * differs from the last one it tried.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Registry;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Node {
    public class RTNodeTimeDeltaProvider : ReplayNodeTimeDeltaProvider {
        private StatisticMgr m_deviceMgr;
        private int m_lastHourDump = 0;

        public RTNodeTimeDeltaProvider(StatisticMgr mgr) {
            m_deviceMgr = mgr;
        }


        /// <summary>
        /// The result is node1's ACDTime minus node2's. It stays zero when either pkey does not
        /// resolve to an IStatisticsMedia or either time is unset (MinValue). The day argument is
        /// not used.
        /// </summary>
        public override TimeSpan GetDelta(Guid pkeyNode1, Guid pkeyNode2, DateTime day) {
            TimeSpan delta = new TimeSpan();
            IStatisticsMedia m2_1 = m_deviceMgr.GetDeviceByPkey(pkeyNode1) as IStatisticsMedia;
            IStatisticsMedia m2_2 = m_deviceMgr.GetDeviceByPkey(pkeyNode2) as IStatisticsMedia;

            if (m2_1 != null && m2_2 != null && (m2_1.ACDTime != DateTime.MinValue && m2_2.ACDTime != DateTime.MinValue)) {
                delta = m2_1.ACDTime - m2_2.ACDTime;
            }

            return delta;
        }

        public override void Load(DateTime dtStart, DateTime dtEnd) { }

        public void FileNodeTimes(List<NodeTimeInfo> data) {
            DateTime now = DateTime.Now;
            if (m_lastHourDump != now.Hour) {
                try {
                    // Appends to today's file at the path from GetFileName, which is the same file
                    // Load reads back for that day.
                    using (StreamWriter sw = new StreamWriter(GetFileName(DateTime.Today), true)) {
                        sw.WriteLine("Server Time {0}", now.ToString(DATE_FORMAT));
                        foreach (NodeTimeInfo nti in data) {
                            string line = String.Format("Node {0} {1} {2}", nti.Pkey, nti.Id, nti.Time.ToString(DATE_FORMAT));
                            sw.WriteLine(line);
                        }
                        // The separator follows every block except one written in hour 23, so a
                        // day file ends without it.
                        if (now.Hour < 23) {
                            sw.WriteLine(HOURLY_BLOCK_SEPERATOR);
                        }
                    }
                }
                catch (Exception error) {
                    Logger.Log(Level.ERROR, "ReplayNodeTimeDeltaProvider::FileNodeTimes() {0}", error);
                }
                finally {
                    // This is set in finally, so a failed write is not retried until the hour
                    // changes again.
                    m_lastHourDump = now.Hour;
                }
            }
        }
    }
}
