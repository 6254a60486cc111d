/*
 * Result codes for an ACD login attempt, with two separate failure values.
 */
namespace jaltaRen.Server.Messaging
{
	public enum AcdLoginResponseCodes
	{
		Success = 0,
		Failure = 1,
		Failed = 2,
	}
}
