using System;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Implementation of the EventAndObserverPattern for the 
    /// DevicePositionData.
    /// </summary>
    public interface IDeviceNowData
    {
        #region Terminal Data
        /// <summary>
        /// Availability state of the device.
        /// </summary>
        sbyte AvailableState { get; set; }

        /// <summary>
        /// Type of event, e.g. outbound call event , transfer event etc...
        /// </summary>
        sbyte EventState { get; set; }

        /// <summary>
        /// Time the current event became established at.
        /// </summary>
        DateTime CallEstablishedOn { get; set; }
        /// <summary>
        /// Name of the external caller, or called party (inbound, outbound)
        /// </summary>
        string CallerName { get; set; }

        /// <summary>
        /// Number of the external caller or called party (inbound or outbound)
        /// </summary>
        string CallerNumber { get; set; }

        /// <summary>
        /// Digits collected after the CO sent ringing.
        /// </summary>    
        string CollectedDigits { get; set; }

        /// <summary>
        /// Digits dialled that attempted to make an outbound call.
        /// </summary>
        string DialedDigits { get; set; }

        /// <summary>
        /// Moment an event is created. Used to 'back off' devices that have
        /// recently changed states so the duration of the state only reflects
        /// the last event which caused the device to make a monitor message.
        /// </summary>
        DateTime EventStartedAt { get; set; }

        /// <summary>
        /// True if the device is in service. Toggled by service supervisor.
        /// </summary>
        bool InService { get; set; }
  
        /// <summary>
        /// Any state where a single call is associated with another real device (not a switch object).
        /// </summary>        
        bool IsExternal { get; set; }

        /// <summary>
        /// The state where a caller is presenting a DTMF tone format that matches
        /// the TollFraud detection criteria
        /// </summary>
        bool IsTollFraud { get; set; }

        /// <summary>
        /// PKey of the rate applied when the device last made an outbound call.
        /// </summary>
        Guid Rate { get; set; }
        #endregion //Terminal Data
    }
}
