/*
 * Employee ACD login result codes, with the same names and values as AcdLoginResponseCodes.
 */
namespace jaltaRen.Server.Messaging
{
    public enum EmployeeAcdLoginResponseCodes
	{
		Success = 0,
		Failure = 1,
		Failed = 2,
	}
}
