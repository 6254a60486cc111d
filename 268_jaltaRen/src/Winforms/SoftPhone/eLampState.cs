/*
 * Lamp states with sparse values, so Ringing is 5 and Holding is 7.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum eLampState
	{
		Unknown = -1,
		Idle = 0,
		Talking = 1,
		Ringing = 5,
		Holding = 7
	}
}
