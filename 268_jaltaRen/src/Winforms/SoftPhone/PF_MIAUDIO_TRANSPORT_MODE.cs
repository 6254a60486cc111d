using System.Linq;

namespace jaltaRen.WinForms.SoftPhone
{
	/// <summary>
	/// Values are passed to the native library and must keep their numbers.
	/// </summary>
	public enum PF_MIAUDIO_TRANSPORT_MODE
	{
		SHAREDMEMORY		= 0,		// if the client is on the server machine (all the client DLL is on the server machine)
		WCF					= 1,		// if the client connects from a remote machine (client DLL is on a remote machine)
		LOCAL				= 2			// if the dll and the exe is on the same machine
	};
}
