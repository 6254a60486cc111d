/*
 * A plain holder of three settable string values, with no logic.
 */
namespace jaltaRen.ZenvafenWebControllers
{
	public class DeviceNameDisplayValues
	{
		public string MediaServerName { get; set; }
		public string ReportingNumber { get; set; }
		public string DeviceName { get; set; }
	}
}
