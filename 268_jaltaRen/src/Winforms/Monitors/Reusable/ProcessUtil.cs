/*
 * Wraps the Win32 calls that enumerate top-level windows and find the process that owns a given
 * window.
 */
namespace jaltaRen.WinForms.Monitors.Reusable
{
	using System;
	using System.Runtime.InteropServices;

	public static class ProcessUtil
	{
		public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

		[DllImport("kernel32.dll")]
		public static extern uint GetCurrentProcessId();

		[DllImport("user32.dll")]
		public static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern uint GetWindowThreadProcessId(IntPtr hWnd,
		                                                   out UInt32 lpdwProcessId);

		public static void EnumWindows(EnumWindowsProc aHandler)
		{
			// The current process id is passed as lParam, so every callback receives it and can
			// compare it with GetWindowThreadProcessId's result.
			EnumWindows(aHandler, new IntPtr(GetCurrentProcessId()));
		}
	}
}
