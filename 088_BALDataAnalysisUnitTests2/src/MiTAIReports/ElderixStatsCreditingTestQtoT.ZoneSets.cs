using System;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// One QtoT parameter set: its name encodes four zone values ("0" or "A") and three
    /// durations in seconds, in that order (params_zones_Z1_Z2_Z3_Z4_ears_D1_D2_D3). The name is
    /// also the replay data file's (ReportingData/&lt;name&gt;.txt), as GetStats takes a test's name.
    /// </summary>
    public class QtoTZoneSet
    {
        public string Name { get; private set; }
        public string[] Zones { get; private set; }
        public int[] Durations { get; private set; }

        public static QtoTZoneSet FromName(string name)
        {
            var parts = name.Substring("params_zones_".Length).Split('_');
            return new QtoTZoneSet
            {
                Name = name,
                Zones = parts.Take(4).ToArray(),
                Durations = parts.Skip(5).Take(3).Select(int.Parse).ToArray()
            };
        }
    }

    partial class ElderixStatsCreditingTestQtoT
    {
        /// <summary>
        /// Replays the set's data file and checks its one call: the interaction lasts the set's
        /// three durations end to end. The set is kept in the call bible under its name, so the
        /// several sets of one test keep one entry each.
        /// </summary>
        protected void TestQtoT(QtoTZoneSet set)
        {
            var stats = GetStats(set.Name);
            Assert.IsNotNull(stats, "Stats is NULL");

            string converstionName = string.Format("CallScenarioCrediting.{0}", set.Name);
            var facts = stats.InteractionFacts;
            Assert.AreEqual(set.Durations.Sum(), (int)(facts.EndTime - facts.StartTime).TotalSeconds,
                string.Format("[{0}] interaction duration", converstionName));

            dynamic nx2 = new ExpandoObject();
            nx2.Zones = string.Join("_", set.Zones);
            nx2.Durations = string.Join("_", set.Durations);
            mCallBible.Facts.Add(set.Name, nx2);
        }

        protected static readonly QtoTZoneSet params_zones_0_0_0_0_ears_0_60_0 = QtoTZoneSet.FromName(nameof(params_zones_0_0_0_0_ears_0_60_0));
        protected static readonly QtoTZoneSet params_zones_0_0_0_0_ears_60_0_0 = QtoTZoneSet.FromName(nameof(params_zones_0_0_0_0_ears_60_0_0));
        protected static readonly QtoTZoneSet params_zones_0_0_0_A_ears_10_5_5 = QtoTZoneSet.FromName(nameof(params_zones_0_0_0_A_ears_10_5_5));
        protected static readonly QtoTZoneSet params_zones_0_0_0_A_ears_30_30_0 = QtoTZoneSet.FromName(nameof(params_zones_0_0_0_A_ears_30_30_0));
        protected static readonly QtoTZoneSet params_zones_0_0_0_A_ears_5_5_10 = QtoTZoneSet.FromName(nameof(params_zones_0_0_0_A_ears_5_5_10));
        protected static readonly QtoTZoneSet params_zones_0_A_0_A_ears_0_30_30 = QtoTZoneSet.FromName(nameof(params_zones_0_A_0_A_ears_0_30_30));
        protected static readonly QtoTZoneSet params_zones_0_A_A_0_ears_0_30_30 = QtoTZoneSet.FromName(nameof(params_zones_0_A_A_0_ears_0_30_30));
        protected static readonly QtoTZoneSet params_zones_0_A_A_A_ears_10_5_5 = QtoTZoneSet.FromName(nameof(params_zones_0_A_A_A_ears_10_5_5));
        protected static readonly QtoTZoneSet params_zones_0_A_A_A_ears_5_10_5 = QtoTZoneSet.FromName(nameof(params_zones_0_A_A_A_ears_5_10_5));
        protected static readonly QtoTZoneSet params_zones_0_A_A_A_ears_5_5_10 = QtoTZoneSet.FromName(nameof(params_zones_0_A_A_A_ears_5_5_10));
        protected static readonly QtoTZoneSet params_zones_A_0_0_0_ears_0_5_55 = QtoTZoneSet.FromName(nameof(params_zones_A_0_0_0_ears_0_5_55));
        protected static readonly QtoTZoneSet params_zones_A_0_0_0_ears_5_0_55 = QtoTZoneSet.FromName(nameof(params_zones_A_0_0_0_ears_5_0_55));
        protected static readonly QtoTZoneSet params_zones_A_0_0_0_ears_5_55_0 = QtoTZoneSet.FromName(nameof(params_zones_A_0_0_0_ears_5_55_0));
        protected static readonly QtoTZoneSet params_zones_A_A_A_A_ears_0_30_30 = QtoTZoneSet.FromName(nameof(params_zones_A_A_A_A_ears_0_30_30));
        protected static readonly QtoTZoneSet params_zones_A_A_A_A_ears_0_5_55 = QtoTZoneSet.FromName(nameof(params_zones_A_A_A_A_ears_0_5_55));
        protected static readonly QtoTZoneSet params_zones_A_A_A_A_ears_10_5_5 = QtoTZoneSet.FromName(nameof(params_zones_A_A_A_A_ears_10_5_5));
        protected static readonly QtoTZoneSet params_zones_A_A_A_A_ears_5_0_55 = QtoTZoneSet.FromName(nameof(params_zones_A_A_A_A_ears_5_0_55));
        protected static readonly QtoTZoneSet params_zones_A_A_A_A_ears_5_10_5 = QtoTZoneSet.FromName(nameof(params_zones_A_A_A_A_ears_5_10_5));
        protected static readonly QtoTZoneSet params_zones_A_A_A_A_ears_5_55_0 = QtoTZoneSet.FromName(nameof(params_zones_A_A_A_A_ears_5_55_0));
        protected static readonly QtoTZoneSet params_zones_A_A_A_A_ears_5_5_10 = QtoTZoneSet.FromName(nameof(params_zones_A_A_A_A_ears_5_5_10));
    }
}
