namespace Elderix.Communicator.API
{
	// The communicator API's own enums that no file of this part holds, written for this build from
	// their callers: only the members the callers name.

	/// <summary>
	/// The video bit rate of the SIP soft phone. SipSettings defaults to 1600 kbps, so that value is
	/// not the enum's zero value.
	/// </summary>
	public enum VideoBitrates
	{
		Bitrate1600kbps = 1
	}

	/// <summary>The notifications an endpoint can have set on it (INotificationService).</summary>
	public enum NotificationType
	{
		ComeBackToYourDesk
	}

	/// <summary>The telephony side of a user's presence (UserStatus).</summary>
	public enum TelephonyState
	{
	}
}
