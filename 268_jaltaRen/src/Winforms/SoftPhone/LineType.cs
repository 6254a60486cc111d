namespace jaltaRen.WinForms.SoftPhone
{
	/// <summary>
	/// The line type that a monitored device's Lines pairs with each line DN; the monitor's answer
	/// gives the device's own DN, its prime line, as 0 (258 StartMonitorCommand).
	/// </summary>
	public enum LineType
	{
		PrimeLine = 0,
	}
}
