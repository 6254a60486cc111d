/*
 * Phone connection states, including failing over and homing back, numbered 0 to 4.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum ePhoneState
	{
		NotConnected=0,
		Connected=1,
		FailingToSecondary=2,
		HomingBack=3,
		Initialized=4,
	}
}
