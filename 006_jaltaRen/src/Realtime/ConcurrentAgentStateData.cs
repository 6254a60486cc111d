/*
 * Carries a snapshot of concurrent agent login usage for voice and multimedia, tagged with the
 * ConcurrentAgents state-data kind, plus a ToString for logging.
 */
using System;
using jaltaRen.Realtime;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Every property is a plain auto-property with no validation, so nothing keeps active counts
    /// within the maximums or keeps the blocked count in step with the blocked-agent strings.
    /// </summary>
    public class ConcurrentAgentStateData : BaseStateData
    {
        public int ActiveVoiceAgentLogins {
            get;
            set;
        }
        public int MaximumVoiceAgentLogins {
            get;
            set;
        }
        public int ActiveMultimediaAgentLogins {
            get;
            set;
        }
        public int MaximumMultimediaAgentLogins {
            get;
            set;
        }
        public String BlockedVoiceAgents {
            get;
            set;
        }
        public String BlockedMultimediaAgents {
            get;
            set;
        }
        public int BlockedEmployeeCount {
            get;
            set;
        }
        public bool IsVoiceLicenseAvailable {
            get;
            set;
        }
        public bool IsMultimediaLicenseAvailable {
            get;
            set;
        }
        public bool InVoiceAlarmState {
            get;
            set;
        }
        public bool InMultimediaAlarmState {
            get;
            set;
        }
        public String LastAlarmUpdate {
            get;
            set;
        }


        /// <summary>
        /// Sets only the key and kind; counts start at 0, flags at false and strings at null until
        /// they are assigned.
        /// </summary>
        public ConcurrentAgentStateData(Guid pKey) : base(pKey, StateDataType.ConcurrentAgents)
        {
        }

        public override string ToString()
        {
            // Prints all twelve properties in declaration order. The bracketed fields run together
            // without separators, and null strings print as empty brackets.
            return string.Format("Concurrent Agents State Data: Active Voice Agent Logins:[{0}]Maximum Voice Agent Logins:[{1}]Active Multimedia Agent Logins:[{2}]Maximum Multimedia Agent Logins:[{3}]Blocked Voice Agents:[{4}]Blocked Multimedia Agents:[{5}]Blocked Employee Count:[{6}]Is Voice License Available:[{7}]Is Multimedia License Available:[{8}]In Voice Alarm State:[{9}]In Multimedia Alarm State:[{10}]Last Alarm Update:[{11}]", ActiveVoiceAgentLogins, MaximumVoiceAgentLogins, ActiveMultimediaAgentLogins, MaximumMultimediaAgentLogins, BlockedVoiceAgents, BlockedMultimediaAgents, BlockedEmployeeCount, IsVoiceLicenseAvailable, IsMultimediaLicenseAvailable, InVoiceAlarmState, InMultimediaAlarmState, LastAlarmUpdate);
        }

    } // End of ConcurrentAgentStateData
} // End of namespace
