using System;

namespace jaltaRen.Application.Data.RealTime;

/// <summary>
/// Provides an events indicating the amount of change and a method to retrieve the local time of a media server.
/// 
/// The media server time is received about every 15 minutes.  We compare the previous value to the current value and raise an event
/// with the amount of change.  We can use this to overrun a schedule event or to make an adjustment of any media server time we provide.
/// </summary>
public interface IMediaServerTimeProvider
{
	/// <summary>
	/// Reports the change between two successive time readings for a media server; since readings
	/// arrive about every 15 minutes, a single delta can cover a long stretch.
	/// </summary>
	event EventHandler<MediaServerTimeChangeDeltaArgs> MediaServerTimeChangeDelta;
	/// <summary>
	/// Gives a media server's local time, which is only accurate to the minute because the monitor
	/// reports time at that granularity.
	/// </summary>
	DateTime GetTimeFor(Guid mediaServerId);
	DateTime GetEnterpriseServerTime();
}
