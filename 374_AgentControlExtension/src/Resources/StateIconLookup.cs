/*
 * Extension methods that find a state icon in a ResourceDictionary using a key built as "m", then
 * a media or device type name, then a state name. The AgentState overload passes the state's media
 * server type and current state to the NodeTypes overload. Enum values outside the supported sets
 * throw ArgumentOutOfRangeException. A well-formed key that is missing from the dictionary gives
 * null from the indexer.
 */
using System;
using System.Windows;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Lookup;

namespace AgentControlExtension.Resources
{
    static class StateIconLookup
    {
        public static object LookupIcon(
            this ResourceDictionary resources,
            AgentState agentState)
        {
            return LookupIcon(
                resources,
                agentState.AgentMediaServerType,
                agentState.CurrentState);
        }

        public static object LookupIcon(
            this ResourceDictionary resources,
            NodeTypes mediaType,
            CurrentState state)
        {
            // Example: NodeTypes.Email with CurrentState.Available gives "mEmailAvailable";
            // NodeTypes.Queue with NotReadyMBusy gives "mVoiceMakeBusy".
            return resources[String.Format("m{0}{1}", ConvertMediaType(mediaType), ConvertState(state))];
        }

        public static object LookupIcon(
            this ResourceDictionary resources,
            DeviceTypes mediaType,
            CurrentState state)
        {
            // Example: DeviceTypes.VoiceExtension with CurrentState.Idle gives "mExtensionIdle".
            return resources[String.Format("m{0}{1}", ConvertDeviceType(mediaType), ConvertState(state))];
        }

        /// <summary>
        /// Listed states use their enum name as the key part. NotReadyMBusy maps to "MakeBusy", so
        /// it and NotReadyMakeBusy produce different keys. Any other state throws.
        /// </summary>
        private static string ConvertState(CurrentState state)
        {
            switch (state)
            {
                case CurrentState.Available:
                case CurrentState.AvailableOnCall:
                case CurrentState.AvailableWithMusic:
                case CurrentState.LoggedOut:
                case CurrentState.Ready:
                case CurrentState.Working:
                case CurrentState.Active:
                case CurrentState.Holding:
                case CurrentState.Alerting:
                case CurrentState.NotReady:
                case CurrentState.NotReadyEngaged:
                case CurrentState.NotReadyMakeBusy:
                case CurrentState.NotReadyNonicd:
                case CurrentState.Idle:
                case CurrentState.NotReadyWork:
                case CurrentState.NotReadyBreak:
                    return state.ToString();
                case CurrentState.NotReadyMBusy:
                    return "MakeBusy";
                default:
                    throw new ArgumentOutOfRangeException("state", state, null);
            }
        }

        /// <summary>
        /// The nine telephony node types collapse to "Voice" and share one icon set per state;
        /// unlisted node types throw.
        /// </summary>
        private static string ConvertMediaType(NodeTypes mediaType)
        {
            switch (mediaType)
            {
                case NodeTypes.Agent:
                case NodeTypes.Campaign:
                case NodeTypes.DnisDid:
                case NodeTypes.Extension:
                case NodeTypes.Queue:
                case NodeTypes.IvrPort:
                case NodeTypes.IvrScript:
                case NodeTypes.RoutePoint:
                case NodeTypes.MediaServerInterface:
                    return "Voice";
                case NodeTypes.Email:
                    return "Email";
                case NodeTypes.Chat:
                    return "Chat";
                case NodeTypes.OpenMedia:
                    return "OpenMedia";
                case NodeTypes.Sms:
                    return "Sms";
                default:
                    throw new ArgumentOutOfRangeException("mediaType", mediaType, null);
            }
        }

        /// <summary>
        /// Returns object, but String.Format renders it as the same string.
        /// </summary>
        private static object ConvertDeviceType(DeviceTypes deviceType)
        {
            switch (deviceType)
            {
                case DeviceTypes.Employee:
                    return "Employee";
                case DeviceTypes.VoiceExtension:
                    return "Extension";
                default:
                    throw new ArgumentOutOfRangeException("deviceType", deviceType, "Only Employee and VoiceExtension are supported");
            }
        }
    }
}
