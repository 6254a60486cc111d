using System.Runtime.InteropServices;

namespace jaltaRen.WinForms.SoftPhone
{
	/// <summary>
	/// Field order and sizes must match the native structure; reordering fields breaks marshalling.
	/// </summary>
	public struct PF_MiAUDIO_ID
	{
		/// <summary>
		/// Both ids are filled in by the native side; the client fills the string fields and
		/// m_iQOS.
		/// </summary>
		public int m_iPhoneID;                       // Generated - Assigned by PF_MiAUDIO.DLL	
		public int m_iMinetID;                       // Generated - Assigned by the IPSRVR.EXE

		/// <summary>
		/// Each string field is a fixed 257-character buffer, 256 plus a terminator.
		/// </summary>
		public const int PF_MiAUDIO_MAX_NAME_SIZE = 256;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strDN;	                        // set by the client	
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strSwitchIP;	                // set by the client
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strSwitchIP2;	                // set by the client
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strNICIP;	                    // set by the client  NIC IP configured to use for the phone
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strRegistrationCode;	        // set by the client	
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strReplacementCode;	            // set by the client	
		public int m_iQOS;                           // QualityOfService setting
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PF_MiAUDIO_MAX_NAME_SIZE + 1)]
		public string m_strMacAddress;	                // set by the client	

	}
}
