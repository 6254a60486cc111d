/*
 * A fixed 65-character marshaled dial string: 64 characters plus the terminating null.
 */
using System.Runtime.InteropServices;

namespace jaltaRen.WinForms.SoftPhone
{
	public struct PF_MiAUDIO_DIALSTRING
	{
		public const int PF_MiAUDIO_MAX_DIALSTRING_SIZE = 64;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_DIALSTRING_SIZE + 1)]
		public string m_strDIALSTRING;
	}
}
