using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// Sends the IVR's alarms (AlarmEventArgs, as the call flows raise them) to the monitoring
    /// service, through 192's AlarmProvider, under the alarm of the same type: an Information
    /// alarm clears it, any other severity raises it, with the sender as classifier and the
    /// additional information as details. A type with no monitoring alarm is only logged.
    /// </summary>
    public sealed class AlarmProvider
    {
        private static readonly AlarmProvider mInstance = new AlarmProvider();

        private static readonly Dictionary<AlarmTypes, Guid> mIdentifiers = new Dictionary<AlarmTypes, Guid>
        {
            { AlarmTypes.MissingAudioFile, AlarmIdentifiers.VwmMissingAudioFile },
            { AlarmTypes.BadAudioFile, AlarmIdentifiers.VwmBadAudioFile },
            { AlarmTypes.InvalidAgentDestinationForCallback, AlarmIdentifiers.VwmInvalidCallbackDestination },
            { AlarmTypes.UpiqPortDeprived, AlarmIdentifiers.VwmUpiqPortDeprived },
            { AlarmTypes.PortOutOfService, AlarmIdentifiers.VwmPortOutOfService },
            { AlarmTypes.PortInDnd, AlarmIdentifiers.VwmPortInDnd },
            { AlarmTypes.PortNotAnswering, AlarmIdentifiers.VwmPortNotAnswering },
            { AlarmTypes.InsufficientCallbackPorts, AlarmIdentifiers.VwmInsufficientCallbackPorts },
            { AlarmTypes.InsufficientOutboundPorts, AlarmIdentifiers.VwmInsufficientOutboundPorts },
        };

        private readonly global::Elderix.Routing.Common.AlarmProvider mMonitoring = new global::Elderix.Routing.Common.AlarmProvider();
        private readonly Token mToken = new Token(typeof(AlarmProvider));

        private AlarmProvider()
        {
        }

        public static AlarmProvider Instance
        {
            get { return mInstance; }
        }

        public void SendAlarm(AlarmEventArgs alarm)
        {
            string details = alarm.AdditionalInformation == null ? null : string.Join(", ", alarm.AdditionalInformation);
            Guid alarmId;
            if (!mIdentifiers.TryGetValue(alarm.Type, out alarmId))
            {
                Logger.Log(Level.Warning, mToken, "Alarm {0} ({1}) from {2}: {3}", alarm.Type, alarm.Severity, alarm.Sender, details);
                return;
            }

            if (alarm.Severity == jaltaRen.Framework.Common.Alarms.AlarmSeverity.Information)
            {
                mMonitoring.ClearAlarm(alarmId, alarm.Sender);
            }
            else
            {
                mMonitoring.RaiseAlarm(alarmId, alarm.Sender, details);
            }
        }
    }
}
