/*
 * Device filter choice: none (0), or by queue (1).
 */
namespace jaltaRen.WinForms.Monitors
{
	public enum DeviceFilterType
	{
		None = 0,
		Queue = 1,
	}
}
