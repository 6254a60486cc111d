
namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Used for determining out where the currently active & configured count of agents for concurrency.
    /// </summary>
    public class ConcurrentAgentsModel
    {
        /// <summary>
        /// Total number of active (logged in) agents.
        /// </summary>
        public int ActiveVoiceAgents { get; set; }
        /// <summary>
        /// Total number of agents that are configured as allowed.
        /// </summary>
        public int MaximumVoiceAgents { get; set; }
        /// <summary>
        /// Total number of active (logged in) agents.
        /// </summary>
        public int ActiveMultimediaAgents { get; set; }
        /// <summary>
        /// Total number of agents that are configured as allowed.
        /// </summary>
        public int MaximumMultimediaAgents { get; set; }

        /// <summary>
        /// Comma delimited string of employee IDs.
        /// </summary>
        public string BlockedVoiceAgents { get; set; }
        /// <summary>
        /// Comma delimited string of employee IDs.
        /// </summary>
        public string BlockedMultimediaAgents { get; set; }
        /// <summary>
        /// Total number of agents who were blocked from logging in for capacity but are still configured to be active.
        /// </summary>
        public int BlockedEmployeeCount { get; set; }
        /// <summary>
        /// Flag that notes if there is available Voice licenses.
        /// </summary>
        public bool IsVoiceLicenseAvailable { get; set; }       
        /// <summary>
        /// Flag that notes if there is available Multimedia licenses.
        /// </summary>
        public bool IsMultimediaLicenseAvailable { get; set; }
        /// <summary>
        /// The current alarm for voice concurrency.
        /// </summary>
        public bool InVoiceAlarmState { get; set; }
        /// <summary>
        /// The current alarm for multimedia concurrency.
        /// </summary>
        public bool InMultimediaAlarmState { get; set; }
        /// <summary>
        /// When the monitor service last evaluated the concurrency data.
        /// </summary>
        public string LastAlarmUpdate { get; set; }
    }
}
