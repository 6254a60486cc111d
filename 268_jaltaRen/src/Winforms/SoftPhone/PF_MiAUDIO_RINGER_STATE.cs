/*
 * Ringer state: unknown -1, off 0, new call 1, recall 2.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum PF_MiAUDIO_RINGER_STATE
	{
		UNKNOWN = -1,
		OFF = 0,
		NEWCALL = 1,
		RECALL = 2,
	}
}
