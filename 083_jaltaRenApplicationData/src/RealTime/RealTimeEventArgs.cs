/*
 * Event argument types for real-time notifications: a lost connection identified by IP address,
 * concurrent agent counts with license and alarm state, and a media server's newly accepted time.
 * All are plain holders filled by their constructors. MediaServerTimeChangeDeltaArgs is the one
 * raised by MediaServerTimeProvider when it adopts a new server offset.
 */
using System;
using System.Net;

namespace jaltaRen.Application.Data.RealTime
{
    /// <summary>
    /// Unlike the other types here, it does not derive from EventArgs.
    /// </summary>
    public class DisconnectedEventArgs
    {
        public DisconnectedEventArgs(IPAddress ipAddress)
        {
            IpAddress = ipAddress;
        }

        public IPAddress IpAddress { get; set; }
    }

    public class ConcurrentAgentsChangedArgs : EventArgs
    {
        /// <summary>
        /// Copies each argument into the matching property. Blocked agents and the last alarm
        /// update arrive as strings and are stored as given, without parsing.
        /// </summary>
        public ConcurrentAgentsChangedArgs(int m_activeVoiceLogins, int m_maxVoiceLogins, int m_activeMultimediaLogins,
            int m_maxMultimediaLogins, string m_blockedVoiceAgents, string m_blockedMultimediaAgents,
            int m_blockedEmployeeCount, bool m_isVoiceLicenseAvailable, bool m_isMultimediaLicenseAvailable,
            bool m_inVoiceAlarmState, bool m_inMultimediaAlarmState, string m_lastAlarmUpdate)
        {
            ActiveVoiceAgents = m_activeVoiceLogins;
            MaximumVoiceAgents = m_maxVoiceLogins;
            ActiveMultimediaAgents = m_activeMultimediaLogins;
            MaximumMultimediaAgents = m_maxMultimediaLogins;
            BlockedVoiceAgents = m_blockedVoiceAgents;
            BlockedMultimediaAgents = m_blockedMultimediaAgents;
            BlockedEmployeeCount = m_blockedEmployeeCount;
            IsVoiceLicenseAvailable = m_isVoiceLicenseAvailable;
            IsMultimediaLicenseAvailable = m_isMultimediaLicenseAvailable;
            InVoiceAlarmState = m_inVoiceAlarmState;
            InMultimediaAlarmState = m_inMultimediaAlarmState;
            LastAlarmUpdate = m_lastAlarmUpdate;
        }
        public int ActiveVoiceAgents { get; set; }

        public int MaximumVoiceAgents { get; set; }

        public int ActiveMultimediaAgents { get; set; }

        public int MaximumMultimediaAgents { get; set; }

        public string BlockedVoiceAgents { get; set; }

        public string BlockedMultimediaAgents { get; set; }

        public int BlockedEmployeeCount { get; set; }

        public bool IsVoiceLicenseAvailable { get; set; }

        public bool IsMultimediaLicenseAvailable { get; set; }

        public bool InVoiceAlarmState { get; set; }

        public bool InMultimediaAlarmState { get; set; }

        public string LastAlarmUpdate { get; set; }
    }

    public class MediaServerTimeChangeDeltaArgs : EventArgs
    {
        public MediaServerTimeChangeDeltaArgs(Guid mediaServerId, DateTime mediaServerTime)
        {
            MediaServerId = mediaServerId;
            MediaServerTime = mediaServerTime;
        }

        /// <summary>
        /// The server time already advanced to the local time at which the event was raised, not
        /// the raw reported time.
        /// </summary>
        public DateTime MediaServerTime { get; private set; }
        public Guid MediaServerId { get; private set; }
    }
}
