/*
 * Line states from out of service through confirmation, numbered implicitly from 0.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum StateOfLine
	{
		OutOfService,
		Idle,
		Ringing,
		Talking,
		Holding,
		Held,
		Failed,
		Dialing,
		Calling,
		CampedOn,
		InUse,
		Unavailable,
		AudibleAlerting,
		Originated,
		Confirmation
	};
}
