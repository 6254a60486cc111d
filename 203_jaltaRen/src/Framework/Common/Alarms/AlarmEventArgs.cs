using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Common.Alarms
{
    /// <summary>
    /// One alarm as it is raised (IAlarmEvent) and relayed over the remote alarm event: its type
    /// and severity, who raised it, and whether it belongs to the raiser's associated server.
    /// </summary>
    [Serializable]
    public class AlarmEventArgs : EventArgs
    {
        public AlarmEventArgs()
        {
            StartTime = DateTime.Now;
        }

        public AlarmEventArgs(AlarmTypes type, AlarmSeverity severity, bool useAssociatedServer, List<string> additionalInformation)
            : this()
        {
            Type = type;
            Severity = severity;
            UseAssociatedServer = useAssociatedServer;
            AdditionalInformation = additionalInformation;
        }

        public AlarmTypes Type { get; set; }

        public AlarmSeverity Severity { get; set; }

        public bool UseAssociatedServer { get; set; }

        public string AssociatedServer { get; set; }

        public string Sender { get; set; }

        public List<string> AdditionalInformation { get; set; }

        public object Data { get; set; }

        public DateTime StartTime { get; set; }
    }
}
