/*
 * A marshaled pair of fixed-size input and output device name buffers.
 */
using System.Runtime.InteropServices;

namespace jaltaRen.WinForms.SoftPhone
{
	public struct PF_MiAUDIO_DEVICENAME
	{
		public const int PF_MiAUDIO_MAX_DEVICENAME_SIZE=128;
		/// <summary>
		/// Each buffer is 128 + 1 = 129 characters, and ByValTStr keeps one of them for the
		/// terminating null.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_DEVICENAME_SIZE+1)]
		public string InputDeviceName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_DEVICENAME_SIZE+1)]
		public string OutputDeviceName;
	};
}
