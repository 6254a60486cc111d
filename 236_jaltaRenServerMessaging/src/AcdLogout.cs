using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Starts terminates a new ACD Login Session for specified Media ACD
    /// </summary>
    [Serializable]
    public class AcdLogout
    {
        /// <summary> PKey corresponding to the media server</summary>

        public Guid MediaServer { get; set; }

        /// <summary>  PKey corresponding the Agent Extension</summary>

        public string EmployeeId { get; set; }

        /// <summary>  CorrelationId </summary>
        public Guid CorrelationId { get; private set; }

        public AcdLogout()
        {
            CorrelationId = Guid.NewGuid();
        }
    }
}
