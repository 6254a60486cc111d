/*
 * Application type codes: desktop 0, server 1, monitor 2.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum PF_MiAUDIO_APP_TYPE
	{
		PF_DESKTOP_APP	= 0,
		PF_SERVER_APP	= 1,
		PF_MONITOR_APP	= 2,
	}
}
