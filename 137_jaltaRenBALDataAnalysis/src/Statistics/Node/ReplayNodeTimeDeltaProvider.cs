/*
 * Reads node clock times from per-day text files and tells how far apart two nodes' clocks were
 * around a given day. Load parses each existing file in a date range into m_nodeTimes, keyed first
 * by midnight date and then by node pkey. GetDelta searches those entries outward from the
 * requested day. Load must run before GetDelta; otherwise the lookups fail and a zero delta is
 * returned. GetFileName fixes where the files live, and the constants give the line layout that
 * the live subclass writes and Load parses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Registry;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Node {
    // NOTE use of ACDTime versus ServerTime.  This is because ACDTime was the original data resolution.
    public class ReplayNodeTimeDeltaProvider {
        protected static string NODE_TIME_DIR_NAME = "NodeTime";
        protected static string HOURLY_BLOCK_SEPERATOR = "---";
        protected static char FIELD_SEPERATOR = ' ';
        protected static string DATE_FORMAT = "yyyy/MM/dd-HH:mm:ss";

        /// <summary>
        /// Maps a day (a midnight value, as Load builds it) to node pkey to that node's recorded
        /// time. Within one day, the last line read for a pkey wins.
        /// </summary>
        private Dictionary<DateTime, Dictionary<Guid, NodeTimeInfo>> m_nodeTimes;

        public virtual TimeSpan GetDelta(Guid pkeyNode1, Guid pkeyNode2, DateTime day) {
            return GetDelta(pkeyNode1, pkeyNode2, day, 30);
        }

        /// <summary>
        /// Searches outward from day. Offset 0 checks day itself; each later offset checks
        /// day+offset and then day-offset, so a dayRange of 30 covers day-29 through day+29. The
        /// first day holding both pkeys ends the search. If a time there is MinValue, zero is
        /// returned. day must be a midnight value to match Load's keys. The result is node1 minus
        /// node2, so 10:00:05 and 10:00:00 give +5 s. It is zero when nothing is found or on any
        /// exception, such as a null m_nodeTimes before Load.
        /// </summary>
        public TimeSpan GetDelta(Guid pkeyNode1, Guid pkeyNode2, DateTime day, int dayRange) {
            TimeSpan delta = new TimeSpan();
            try {
                // These two sentinel days return zero at once, which keeps AddDays away from the
                // ends of the DateTime range for them.
                if (day == DateTime.MinValue || day == DateTime.MaxValue)
                    return delta;

                for (int offset = 0; offset < dayRange; offset++) {
                    DateTime dt = day.AddDays(offset);
                    if (m_nodeTimes.ContainsKey(dt)) {
                        Dictionary<Guid, NodeTimeInfo> dict = m_nodeTimes[dt];
                        if (dict.ContainsKey(pkeyNode1) && dict.ContainsKey(pkeyNode2)) {
                            DateTime dt1 = m_nodeTimes[dt][pkeyNode1].Time;
                            DateTime dt2 = m_nodeTimes[dt][pkeyNode2].Time;
                            if (dt1 != DateTime.MinValue && dt2 != DateTime.MinValue) {
                                delta = dt1 - dt2;
                            }
                            break;
                        }
                    }
                    if (offset > 0) {
                        dt = day.AddDays(-offset);
                        if (m_nodeTimes.ContainsKey(dt)) {
                            Dictionary<Guid, NodeTimeInfo> dict = m_nodeTimes[dt];
                            if (dict.ContainsKey(pkeyNode1) && dict.ContainsKey(pkeyNode2)) {
                                DateTime dt1 = m_nodeTimes[dt][pkeyNode1].Time;
                                DateTime dt2 = m_nodeTimes[dt][pkeyNode2].Time;
                                if (dt1 != DateTime.MinValue && dt2 != DateTime.MinValue) {
                                    delta = dt1 - dt2;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception error) {
                Logger.Log(Level.ERROR, "ReplayNodeTimeDeltaProvider::GetDelta() {0}", error);
            }

            return delta;
        }

        /// <summary>
        /// Accepts the range in either order, since the recursive call swaps a reversed pair. Each
        /// day from dtStart's date through dtEnd is loaded if its file exists. Entries merge into
        /// any dictionary already held for that day, so repeated loads add or overwrite entries
        /// rather than replace them.
        /// </summary>
        public virtual void Load(DateTime dtStart, DateTime dtEnd) {
            if (dtStart <= dtEnd) {
                if (m_nodeTimes == null) {
                    m_nodeTimes = new Dictionary<DateTime, Dictionary<Guid, NodeTimeInfo>>();
                }
                DateTime dtLoop = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day);
                for (; dtLoop <= dtEnd; dtLoop = dtLoop.AddDays(1)) {
                    try {
                        string fileName = GetFileName(dtLoop);
                        if (File.Exists(fileName)) {
                            Dictionary<Guid, NodeTimeInfo> dictLoop;
                            if (m_nodeTimes.ContainsKey(dtLoop)) {
                                dictLoop = m_nodeTimes[dtLoop];
                            }
                            else {
                                m_nodeTimes[dtLoop] = dictLoop = new Dictionary<Guid, NodeTimeInfo>();
                            }
                            using (StreamReader sr = new StreamReader(fileName)) {
                                try {
                                    // Only lines starting with Node are used, so Server Time and
                                    // separator lines are skipped. A malformed line ends reading
                                    // of this file but keeps the entries already parsed, and the
                                    // outer catch lets the loop go on to the next day.
                                    while (sr.Peek() > 0) {
                                        string line = sr.ReadLine();
                                        if (line.StartsWith("Node")) {
                                            // Substring(5) skips "Node ". The fields are pkey, id
                                            // and time, and DATE_FORMAT contains no space, so the
                                            // time stays one field.
                                            string[] flds = (line.Substring(5)).Split(FIELD_SEPERATOR);
                                            Guid pkey = new Guid(flds[0]);
                                            string id = flds[1];
                                            DateTime dt = DateTime.ParseExact(flds[2], DATE_FORMAT, null);
                                            if (dt != DateTime.MinValue) {
                                                dictLoop[pkey] = new NodeTimeInfo(pkey, id, dt);
                                            }
                                        }
                                    }
                                }
                                catch (Exception error) {
                                    Logger.Log(Level.ERROR, "ReplayNodeTimeDeltaProvider::Load() {0}", error);
                                }
                            }
                        }
                    }
                    catch (Exception error) {
                        Logger.Log(Level.ERROR, "ReplayNodeTimeDeltaProvider::Load() {0}", error);
                    }
                }
            }
            else {
                Load(dtEnd, dtStart);
            }
        }

        /// <summary>
        /// Builds DataDirectory\NodeTime\d followed by yyyyMMdd and .txt. It adds a trailing
        /// backslash if one is missing and creates the NodeTime folder on first use, so reading and
        /// writing share one path per day.
        /// </summary>
        protected string GetFileName(DateTime day) {
            string basePath = V46110ZENVAFENCommon.Instance.DataDirectory;
            if (!basePath.EndsWith("\\"))
                basePath += "\\";
            basePath = basePath + NODE_TIME_DIR_NAME;
            if (!Directory.Exists(basePath))
                Directory.CreateDirectory(basePath);
            return basePath + "\\" + "d" + day.ToString("yyyyMMdd") + ".txt";
        }

    }

    /// <summary>
    /// An immutable record of one node's time. NodeTime exposes Time outside the assembly, since
    /// the fields are internal.
    /// </summary>
    public struct NodeTimeInfo {
        internal readonly Guid Pkey;
        internal readonly String Id;
        internal readonly DateTime Time;

        public NodeTimeInfo(Guid pkey, String id, DateTime time) {
            Pkey = pkey;
            Id = id;
            Time = time;
        }

        public DateTime NodeTime {
            get {
                return Time;
            }
        }
    }
}
