/*
 * Lowercase property names match the fields of a JSON cluster health reply and bind to them one to
 * one.
 */
using Elasticsearch.Net;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy
{
    public class Health
    {
        public string cluster_name { get; set; }
        /// <summary>
        /// The global:: qualifier is needed because this class is also named Health. It refers to
        /// the library's status enum.
        /// </summary>
        public global::Elasticsearch.Net.Health status { get; set; }
        public bool timed_out { get; set; }
        public int number_of_nodes { get; set; }
        public int number_of_data_nodes { get; set; }
        public int active_primary_shards { get; set; }
        public int active_shards { get; set; }
        public int relocating_shards { get; set; }
        public int initializing_shards { get; set; }
        public int unassigned_shards { get; set; }
        public int delayed_unassigned_shards { get; set; }
        public int number_of_pending_tasks { get; set; }
        public int number_of_in_flight_fetch { get; set; }
        public int task_max_waiting_in_queue_millis { get; set; }
        /// <summary>
        /// The percentage of active shards is kept as a float.
        /// </summary>
        public float active_shards_percent_as_number { get; set; }
    }
}
