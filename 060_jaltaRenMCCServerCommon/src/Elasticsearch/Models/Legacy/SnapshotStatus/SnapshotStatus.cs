/*
 * Binds a JSON snapshot status reply with file and byte progress. A separate namespace keeps its
 * Snapshot and Stats apart from the list types of the same names.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy.SnapshotStatus
{
    public class SnapshotStatus
    {
        public Snapshot[] snapshots { get; set; }
    }

    public class Snapshot
    {
        public string snapshot { get; set; }
        public string state { get; set; }
        public string repository { get; set; }
        public Stats stats { get; set; }
    }

    public class Stats
    {
        public int number_of_files { get; set; }
        public int processed_files { get; set; }
        /// <summary>
        /// The byte totals use ulong to hold large snapshots.
        /// </summary>
        public ulong total_size_in_bytes { get; set; }
        public ulong processed_size_in_bytes { get; set; }
        public long start_time_in_millis { get; set; }
        public int time_in_millis { get; set; }
    }
}
