/*
 * Binds a JSON reply that lists snapshots, with per-snapshot timing, indices, shard counts and
 * document and store statistics.
 */
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy
{
    public class Snapshots
    {
        public Snapshot[] snapshots { get; set; }
    }

    public class Snapshot
    {
        public string snapshot { get; set; }
        public int version_id { get; set; }
        public string version { get; set; }
        public string[] indices { get; set; }
        public string state { get; set; }
        /// <summary>
        /// Each time is kept twice, as a DateTime and as epoch milliseconds, both taken from the
        /// reply.
        /// </summary>
        public DateTime start_time { get; set; }
        public long start_time_in_millis { get; set; }
        public DateTime end_time { get; set; }
        public long end_time_in_millis { get; set; }
        /// <summary>
        /// The duration is an int of milliseconds, so it overflows past roughly 24 days.
        /// </summary>
        public int duration_in_millis { get; set; }
        public object[] failures { get; set; }
        /// <summary>
        /// Shards here is this namespace's class, not the one from the count reply.
        /// </summary>
        public Shards shards { get; set; }
        public string repository { get; set; }
        public Stats stats { get; set; }
    }

    public class Shards
    {
        public int total { get; set; }
        public int failed { get; set; }
        public int successful { get; set; }
    }

    public class Stats
    {
        public _All _all { get; set; }
    }

    public class _All
    {
        public Total total { get; set; }
    }

    public class Docs
    {
        /// <summary>
        /// The document and store figures are strings, so callers must parse them before doing any
        /// arithmetic.
        /// </summary>
        public string count { get; set; }
        public string deleted { get; set; }
    }

    public class Store
    {
        public string size_in_bytes { get; set; }
        public string throttle_time_in_millis { get; set; }
    }

    public class Total
    {
        public Docs docs { get; set; }
        public Store store { get; set; }
    }
}
