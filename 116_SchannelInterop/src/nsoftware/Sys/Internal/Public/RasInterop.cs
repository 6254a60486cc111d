using System;
using System.Runtime.InteropServices;
// The Windows Remote Access declarations (ras.h, rasdlg.h) that CLorviro's imports take, with the
// Windows API's own layouts. Windows only.
namespace nsoftware.Sys.Internal.Public {
	/// <summary>RASCN_* flags of RasConnectionNotification.</summary>
	[Flags]
	internal enum RASNOTIFICATION {
		RASCN_Connection = 0x1,
		RASCN_Disconnection = 0x2,
		RASCN_BandwidthAdded = 0x4,
		RASCN_BandwidthRemoved = 0x8
	}

	/// <summary>RAS_STATS.</summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct LorviroStats {
		public int dwSize;
		public int dwBytesXmited;
		public int dwBytesRcved;
		public int dwFramesXmited;
		public int dwFramesRcved;
		public int dwCrcErr;
		public int dwTimeoutErr;
		public int dwAlignmentErr;
		public int dwHardwareOverrunErr;
		public int dwFramingErr;
		public int dwBufferOverrunErr;
		public int dwCompressionRatioIn;
		public int dwCompressionRatioOut;
		public int dwBps;
		public int dwConnectDuration;
	}

	/// <summary>RASDIALDLG (rasdlg.h packs it on 4 bytes).</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	internal struct MY_RASDIALDLG {
		public int dwSize;
		public IntPtr hwndOwner;
		public int dwFlags;
		public int xDlg;
		public int yDlg;
		public int dwSubEntry;
		public int dwError;
		public IntPtr reserved;
		public IntPtr reserved2;
	}
}
