/*
 * Callback signature that receives the new date and time.
 */
using System;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
	public delegate void TimeChangedHandler(DateTime newDateTime);
}
