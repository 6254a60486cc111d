/*
 * A fixed 257-character marshaled file name: 256 characters plus the terminating null.
 */
using System.Runtime.InteropServices;

namespace jaltaRen.WinForms.SoftPhone
{
	public struct PF_MiAUDIO_FILENAME
	{
		public const int PF_MiAUDIO_MAX_FILENAME_SIZE = 256;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_FILENAME_SIZE + 1)]
		public string m_strFILENAME;
	}
}
