/*
 * Builds the state-change arguments for voice devices. The base class holds a DeviceState and the
 * time that state began. VoiceStateChangedEventArgs fills these from realtime extension or agent
 * statistics and copies the caller details. ExtensionStateChangedEventArgs then replaces State
 * with a value worked out from the device type, event state and reporting flag.
 * AgentStateChangedEventArgs adds nothing to the voice data.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;

    public class DeviceStateChangedEventArgs : EventArgs
    {
        public DeviceState State { get; internal set; }
        public DateTime EventStarted { get; internal set; }

        /// <summary>
        /// Shorthand that passes no device and uses DateTime.MinValue as the start time.
        /// </summary>
        internal DeviceStateChangedEventArgs(DeviceState state)
            : this(null, state, DateTime.MinValue)
        {
        }

        internal DeviceStateChangedEventArgs(Device device, DeviceState state, DateTime eventStarted)
        {
            State = state;
            EventStarted = eventStarted;
        }
    }

    public class VoiceStateChangedEventArgs : DeviceStateChangedEventArgs
    {
        public Guid Key { get; internal set; }
        public DateTime CallEstablished { get; internal set; }
        public int ReasonCodeIfMakeBusyOrDnd { get; internal set; }
        public String CallerName { get; internal set; }
        public String CallerNumber { get; internal set; }
        public String DialedDigits { get; internal set; }
        public String CollectedDigits { get; internal set; }
        public String DNIS { get; internal set; }
        public bool InService { get; internal set; }
        public bool IsExternal { get; internal set; }

        /// <summary>
        /// The realtime EventState is cast through int into DeviceState, so the numeric values of
        /// the two enums must line up. A value with no matching member still passes through as a
        /// bare number.
        /// </summary>
        internal VoiceStateChangedEventArgs(Device device, jaltaRen.RTClient.ExtensionStateChangedEventArgs args)
            : base(device, (DeviceState)(int)args.Stats.EventState, args.Stats.EventStartedAt)
        {
            Key = args.DevicePKey;
            CallEstablished = args.Stats.CallEstablishedOn;
            // For extensions the first argument is always false, whereas the agent overload passes
            // ReasonCodeIsMkb. DeviceManager.Instance must be available when this runs.
            ReasonCodeIfMakeBusyOrDnd = DeviceManager.Instance.GetReasonCode(false, args.Stats.ReasonCodeIfMakeBusyOrDnd);
            CallerName = args.Stats.CallerName;
            CallerNumber = args.Stats.CallerNumber;
            DialedDigits = args.Stats.DialedDigits;
            CollectedDigits = args.Stats.CollectedDigits;
            DNIS = args.Stats.DNIS;
            InService = args.Stats.InService;
            IsExternal = args.Stats.IsExternal;
        }

        internal VoiceStateChangedEventArgs(Device device, jaltaRen.RTClient.AgentStateChangedEventArgs args)
            : base(device, (DeviceState)(int)args.Stats.EventState, args.Stats.EventStartedAt)
        {
            Key = args.DevicePKey;
            CallEstablished = args.Stats.CallEstablishedOn;
            ReasonCodeIfMakeBusyOrDnd = DeviceManager.Instance.GetReasonCode(args.Stats.ReasonCodeIsMkb, args.Stats.ReasonCodeIfMakeBusyOrDnd);
            CallerName = args.Stats.CallerName;
            CallerNumber = args.Stats.CallerNumber;
            DialedDigits = args.Stats.DialedDigits;
            CollectedDigits = args.Stats.CollectedDigits;
            // AgentStateData carries no DNIS (the realtime agent record has none), so DNIS stays null.
            InService = args.Stats.InService;
            IsExternal = args.Stats.IsExternal;
        }
    }

    public class ExtensionStateChangedEventArgs : VoiceStateChangedEventArgs
    {
        internal ExtensionStateChangedEventArgs(Device device, jaltaRen.RTClient.ExtensionStateChangedEventArgs args)
            : base(device, args)
        {
            // A non-empty Reporting key counts as reporting on; Guid.Empty gives false.
            bool bReportingOn = args.Stats.Reporting != Guid.Empty;

            // This runs after the base constructor, so it overwrites the directly cast State.
            // device must be non-null here, because DeviceType is read from it.
            State = (DeviceState)(int)Utility.GetVoiceState(device.DeviceType, args.Stats.EventState, bReportingOn);
        }
    }

    public class AgentStateChangedEventArgs : VoiceStateChangedEventArgs
    {
        internal AgentStateChangedEventArgs(Device device, jaltaRen.RTClient.AgentStateChangedEventArgs args)
            : base(device, args)
        {
        }
    }
}
