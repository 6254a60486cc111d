using System.Runtime.InteropServices;

namespace jaltaRen.Common.WaveLib
{
	/// <summary>
	/// Wave-in device capabilities as PFWaveFunctions.waveInGetDevCaps fills them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct WAVEINCAPS
	{
		public const int MAXPNAMELEN = 32;

		public ushort wMid;
		public ushort wPid;
		public uint vDriverVersion;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAXPNAMELEN)]
		public string szPname;
		public uint dwFormats;
		public ushort wChannels;
		public ushort wReserved1;
	}

	/// <summary>
	/// Wave-out device capabilities as PFWaveFunctions.waveOutGetDevCaps fills them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct WAVEOUTCAPS
	{
		public const int MAXPNAMELEN = 32;

		public ushort wMid;
		public ushort wPid;
		public uint vDriverVersion;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAXPNAMELEN)]
		public string szPname;
		public uint dwFormats;
		public ushort wChannels;
		public ushort wReserved1;
		public uint dwSupport;
	}
}
