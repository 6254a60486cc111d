using System;
using System.Runtime.InteropServices;
using System.Text;

namespace jaltaRen.Common.WaveLib
{
	/// <summary>
	/// P/Invoke declarations and marshalled types for the Windows winmm wave-in and wave-out API.
	/// </summary>
	internal class WaveInterop
	{
		#region Windows Constants

		#region Error Codes
		/// <summary>
		/// Error Codes
		/// </summary>
		public enum MMSYSERR : uint
		{
			SUCCESS			= 0,
			/// <summary>
			/// Each code is SUCCESS plus an offset, so the values run 0 to 21 without gaps.
			/// </summary>
			ERROR			= (SUCCESS + 1),
			BADDEVICEID		= (SUCCESS + 2),
			NOTENABLED		= (SUCCESS + 3),
			ALLOCATED		= (SUCCESS + 4),
			INVALHANDLE		= (SUCCESS + 5),
			NODRIVER		= (SUCCESS + 6),
			NOMEM			= (SUCCESS + 7),
			NOTSUPPORTED	= (SUCCESS + 8),
			BADERRNUM		= (SUCCESS + 9),
			INVALFLAG		= (SUCCESS + 10),
			INVALPARAM		= (SUCCESS + 11),
			HANDLEBUSY		= (SUCCESS + 12),
			INVALIDALIAS	= (SUCCESS + 13),
			BADDB			= (SUCCESS + 14),
			KEYNOTFOUND		= (SUCCESS + 15),
			READERROR		= (SUCCESS + 16),
			WRITEERROR		= (SUCCESS + 17),
			DELETEERROR		= (SUCCESS + 18),
			VALNOTFOUND		= (SUCCESS + 19),
			NODRIVERCB		= (SUCCESS + 20),
			MOREDATA		= (SUCCESS + 21),
			/// <summary>
			/// LASTERROR shares the value of MOREDATA.
			/// </summary>
			LASTERROR		= (SUCCESS + 21)
		}

		public enum WAVERR : uint
		{
			/// <summary>
			/// Wave errors start at 32, above the general multimedia codes 0 to 21.
			/// </summary>
			WAVERR_BASE		= 32,
			BADFORMAT		= (WAVERR_BASE + 0),
			STILLPLAYING	= (WAVERR_BASE + 1),
			UNPREPARED		= (WAVERR_BASE + 2),
			SYNC			= (WAVERR_BASE + 3),
			LASTERROR		= (WAVERR_BASE + 3)
		}

		/// <summary>
		/// Joins both error sets into one type so any winmm return value can be cast to a name.
		/// </summary>
		public enum ALL_ERRORS : uint
		{
            SUCCESS         = (uint)MMSYSERR.SUCCESS,
            ERROR           = (uint)MMSYSERR.ERROR,
            BADDEVICEID     = (uint)MMSYSERR.BADDEVICEID,
            NOTENABLED      = (uint)MMSYSERR.NOTENABLED,
            ALLOCATED       = (uint)MMSYSERR.ALLOCATED,
            INVALHANDLE     = (uint)MMSYSERR.INVALHANDLE,
            NODRIVER        = (uint)MMSYSERR.NODRIVER,
            NOMEM           = (uint)MMSYSERR.NOMEM,
            NOTSUPPORTED    = (uint)MMSYSERR.NOTSUPPORTED,
            BADERRNUM       = (uint)MMSYSERR.BADERRNUM,
            INVALFLAG       = (uint)MMSYSERR.INVALFLAG,
            INVALPARAM      = (uint)MMSYSERR.INVALPARAM,
            HANDLEBUSY      = (uint)MMSYSERR.HANDLEBUSY,
            INVALIDALIAS    = (uint)MMSYSERR.INVALIDALIAS,
            BADDB           = (uint)MMSYSERR.BADDB,
            KEYNOTFOUND     = (uint)MMSYSERR.KEYNOTFOUND,
            READERROR       = (uint)MMSYSERR.READERROR,
            WRITEERROR      = (uint)MMSYSERR.WRITEERROR,
            DELETEERROR     = (uint)MMSYSERR.DELETEERROR,
            VALNOTFOUND     = (uint)MMSYSERR.VALNOTFOUND,
            NODRIVERCB      = (uint)MMSYSERR.NODRIVERCB,
            MOREDATA        = (uint)MMSYSERR.MOREDATA,
            /// <summary>
            /// WAVERR_BASE and BADFORMAT share the value 32.
            /// </summary>
            WAVERR_BASE     = (uint)WAVERR.WAVERR_BASE,
            BADFORMAT       = (uint)WAVERR.BADFORMAT,
            STILLPLAYING    = (uint)WAVERR.STILLPLAYING,
            UNPREPARED      = (uint)WAVERR.UNPREPARED,
            SYNC            = (uint)WAVERR.SYNC,
		}
		#endregion

		#region WAVE(IN/OUT) Open Flags
		public enum WAVE_OPEN_FLAGS : uint
		{
			WAVE_FORMAT_QUERY			= 0x0001,
			WAVE_ALLOWSYNC				= 0x0002,
			WAVE_MAPPED					= 0x0004,
			WAVE_FORMAT_DIRECT			= 0x0008,
			/// <summary>
			/// Combines the query and direct bits, giving 0x0009.
			/// </summary>
			WAVE_FORMAT_DIRECT_QUERY	= (WAVE_FORMAT_QUERY | WAVE_FORMAT_DIRECT),

			/// <summary>
			/// The callback kind sits in bits 16 to 18, so this mask isolates it from the format
			/// flags.
			/// </summary>
			CALLBACK_TYPEMASK	= 0x00070000,
			/// <summary>
			/// no callback
			/// </summary>
			CALLBACK_NULL		= 0x00000000,
			/// <summary>
			/// dwCallback is a HWND
			/// </summary>
			CALLBACK_WINDOW		= 0x00010000,
			/// <summary>
			/// dwCallback is a HTASK
			/// </summary>
			CALLBACK_TASK		= 0x00020000,
			/// <summary>
			/// dwCallback is a FARPROC
			/// </summary>
			CALLBACK_FUNCTION	= 0x00030000,
			/// <summary>
			/// dwCallback is a HANDLE to a thread
			/// </summary>
			CALLBACK_THREAD		= CALLBACK_TASK,
			/// <summary>
			/// dwCallback is an EVENT Handle
			/// </summary>
			CALLBACK_EVENT		= 0x00050000
		}
		#endregion
		
		#region WAVE(IN/OUT) Callback Functions

		public enum WAVEOUT_CALLBACK_MESSAGES : uint
		{
			/// <summary>
			/// Playback messages are 0x3BB to 0x3BD, in the order open, close, done.
			/// </summary>
			WOM_OPEN  = 0x3BB,
			WOM_CLOSE = WOM_OPEN + 1,
			WOM_DONE  = WOM_OPEN + 2,
		}

		public enum WAVEIN_CALLBACK_MESSAGES : uint
		{
			/// <summary>
			/// Recording messages follow straight after, 0x3BE to 0x3C0.
			/// </summary>
			WIM_OPEN  = 0x3BE,
			WIM_CLOSE = WIM_OPEN + 1,
			WIM_DATA  = WIM_OPEN + 2
		}

		/// <summary>
		/// The WAVEHDR in these callbacks is marshalled by the runtime, so the callback sees its
		/// own managed copy.
		/// </summary>
		public delegate void WaveInCallbackHandler(IntPtr hwi, uint uMsg, uint dwInstance, WAVEHDR dwParam1, uint dwParam2);
		public delegate void WaveOutCallbackHandler(IntPtr hwo, uint uMsg, uint dwInstance, WAVEHDR dwParam1, uint dwParam2);
		#endregion

		#region Marshalled Classes for API

		/// <summary>
		/// Wave Header
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class WAVEHDR 
		{
			public enum FLAGS : uint
			{
				/// <summary>
				/// Done Bit
				/// </summary>
				DONE		= 0x00000001,
				/// <summary>
				/// Prepared Bit
				/// </summary>
				PREPARED	= 0x00000002,
				/// <summary>
				/// Loop Start Block
				/// </summary>
				BEGINLOOP	= 0x00000004,
				/// <summary>
				/// Loop End Block
				/// </summary>
				ENDLOOP		= 0x00000008,
				/// <summary>
				/// Reserved for driver
				/// </summary>
				INQUEUE		= 0x00000010,
			}

			#region Constructors
			public WAVEHDR()
			{
			}
			#endregion

			#region Overrides
			public override string ToString()
			{
				return 
					String.Format("lpData:[{0}] dwBufferLength:[{1}] dwBytesRecorded:[{2}] dwUser:[{3}] dwFlags:[{4}] dwLoops:[{5}] lpNext:[{6}] reserved:[{7}]",
						lpData.ToInt32(),
						dwBufferLength,
						dwBytesRecorded,
						dwUser.ToInt32(),
						dwFlags,
						dwLoops,
						lpNext.ToInt32(),
						reserved);
			}
			#endregion

			#region API Struct Fields
			/// <summary>
			/// pointer to locked data block
			/// </summary>
			public IntPtr		lpData					= IntPtr.Zero;
			/// <summary>
			/// length of data buffer
			/// </summary>
			public uint			dwBufferLength;
			/// <summary>
			/// used for input only
			/// </summary>
			public uint			dwBytesRecorded;
			/// <summary>
			/// for client's use
			/// </summary>
			public IntPtr		dwUser					= IntPtr.Zero;
			/// <summary>
			/// assorted flags (see defines above)
			/// </summary>
			public uint			dwFlags;
			/// <summary>
			/// loop control counter
			/// </summary>
			public uint			dwLoops;
			/// <summary>
			/// re wave headers sharing a buffer
			/// </summary>
			public IntPtr		lpNext					= IntPtr.Zero;
			/// <summary>
			/// reserved for driver
			/// </summary>
			public uint			reserved;
			#endregion
		}
	
		/// <summary>
		/// Wave Format <see cref="WAVEFORMATEX"/>
		/// </summary>
		public struct WAVEFORMATEX
		{
			/// <summary>
			/// Nested codes for wFormatTag; distinct from the capability bit flags in
			/// WaveInterop.WAVE_FORMAT.
			/// </summary>
			public enum WAVE_FORMAT : ushort
			{
				UNKNOWN = 0,
				PCM		= 1,
				ADPCM	= 2,	// Microsoft ADPCM
				// Only allowed by WAVEOUTs, deprecated by WAVEINs
				ALAW	= 6,	// ALaw (G711)
				MULAW	= 7		// MuLaw (G711)
			}

			#region API Struct Fields

			/// <summary>
			/// Format <see cref="WAVE_FORMAT"/>
			/// </summary>
			public ushort	wFormatTag;
			/// <summary>
			/// Number of Channels
			/// </summary>
			public ushort	nChannels;
			/// <summary>
			/// Sample Rate
			/// </summary>
			public uint		nSamplesPerSec;
			/// <summary>
			/// Required Average Data Transfer Rate
			/// </summary>
			public uint		nAvgBytesPerSec;
			/// <summary>
			/// Block Align
			/// </summary>
			public ushort	nBlockAlign;
			/// <summary>
			/// Bits Per Sample
			/// </summary>
			public ushort	wBitsPerSample;
			/// <summary>
			/// Size of extra format information
			/// </summary>
			public ushort	cbSize;
			#endregion

			#region Overloaded Operators
			/// <summary>
			/// nSamplesPerSec is not compared, so formats differing only in sample rate count as
			/// equal.
			/// </summary>
			public static bool operator ==(WAVEFORMATEX lhs, WAVEFORMATEX rhs)
			{
				return
					(
					lhs.wFormatTag		== rhs.wFormatTag		&&
					lhs.nChannels		== rhs.nChannels		&&
					lhs.nAvgBytesPerSec	== rhs.nAvgBytesPerSec	&&
					lhs.nBlockAlign		== rhs.nBlockAlign		&&
					lhs.wBitsPerSample	== rhs.wBitsPerSample	&&
					lhs.cbSize			== rhs.cbSize
					);
			}

			public static bool operator !=(WAVEFORMATEX lhs, WAVEFORMATEX rhs)
			{
				return !(lhs == rhs);
			}
			#endregion

			#region Overrides
			public override bool Equals(object lhs)
			{
				bool rc = false;

				if(lhs is WAVEFORMATEX)
				{
					rc = (WAVEFORMATEX)lhs == this;
				}

				return rc;
			}
	
			/// <summary>
			/// Uses the default struct hash, which is not built from the fields compared in ==.
			/// </summary>
			public override int GetHashCode()
			{
				return base.GetHashCode ();
			}
	
			public override string ToString()
			{
				return String.Format("Format:[{0}] Channels:[{1}] AvgBytesPerSec:[{2}] SamplesPerSec:[{3}] BitsPerSample:[{4}] BlockAlign:[{5}] cbSize:[{6}]",
					(WAVE_FORMAT)wFormatTag,
					nChannels,
					nAvgBytesPerSec,
					nSamplesPerSec,
					wBitsPerSample,
					nBlockAlign,
					cbSize);
			}
			#endregion
		}
	
		/// <summary>
		/// Wave In Device Capabilities <see cref="WAVEINCAPS"/>
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct WAVEINCAPS
		{
			#region API Struct Fields

			/// <summary>
			/// Manufacturer ID
			/// </summary>
			public ushort	wMid;
			/// <summary>
			/// Product ID
			/// </summary>
			public ushort	wPid;
			/// <summary>
			/// Driver Version
			/// </summary>
			public uint		vDriverVersion;
			/// <summary>
			/// Product Name
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAXPNAMELEN)]
			public string	szPname;
			/// <summary>
			/// Formats Supported (Bit-Field)
			/// </summary>
			public uint		dwFormats;
			/// <summary>
			/// Number Of Sources Supported
			/// </summary>
			public ushort	wChannels;
			/// <summary>
			/// Packing
			/// </summary>
			public ushort	wReserved1;
			#endregion

			#region Const
			public const int MAXPNAMELEN	= 32;
			/// <summary>
			/// 80 bytes is 2+2+4 plus 32 UTF-16 chars (64) plus 4+2+2, matching the Unicode layout.
			/// </summary>
			public const int SIZE			= 80;
			#endregion
			
			#region Overrides
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder(684);
				sb.AppendFormat("MID:        [{0}]\r\n", wMid);
				sb.AppendFormat("PID:        [{0}]\r\n", wPid);
				sb.AppendFormat("DRIVER VER: [{0}]\r\n", vDriverVersion);
				sb.AppendFormat("NAME:       [{0}]\r\n", szPname);
				sb.AppendFormat("CHANNELS:   [{0}]\r\n", wChannels);
				sb.AppendFormat("FORMATS:    [{0}]\r\n", dwFormats);
				// Walks each bit from 0x1 up to 0x80000, printing each format flag as YES or NO.
				for(uint i = 1; i <= (uint)WAVE_FORMAT.WAVE_FORMAT_96S16; i *= 2)
				{
					if((i & dwFormats) == i)
					{
						sb.AppendFormat("\t{0} - YES\r\n", (WAVE_FORMAT)i);
					}
					else
					{
						sb.AppendFormat("\t{0} - NO\r\n", (WAVE_FORMAT)i);
					}
				}				
				return sb.ToString();
			}

			#endregion
		}

		/// <summary>
		/// Wave Out Device Capabilities <see cref="WAVEOUTCAPS"/>
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct WAVEOUTCAPS
		{
			#region API Struct Fields
			/// <summary>
			/// Manufacturer ID
			/// </summary>
			public ushort	wMid;
			/// <summary>
			/// Product ID
			/// </summary>
			public ushort	wPid;
			/// <summary>
			/// Driver Version
			/// </summary>
			public uint		vDriverVersion;
			/// <summary>
			/// Product Name
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAXPNAMELEN)]
			public string	szPname;
			/// <summary>
			/// Formats Supported (Bit-Field)
			/// </summary>
			public uint		dwFormats;
			/// <summary>
			/// Number Of Sources Supported
			/// </summary>
			public ushort	wChannels;
			/// <summary>
			/// Packing
			/// </summary>
			public ushort	wReserved1;
			/// <summary>
			/// <see cref="OPTIONAL_SUPPORT"/>
			/// </summary>
			public uint		dwSupport;
			#endregion

			#region Const
			public const int MAXPNAMELEN	= 32;
			/// <summary>
			/// SIZE is 84, the input size plus the 4-byte dwSupport.
			/// </summary>
			public const int SIZE			= 84;
			#endregion
			
			#region Overrides
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder(784);
				sb.AppendFormat("MID:        [{0}]\r\n", wMid);
				sb.AppendFormat("PID:        [{0}]\r\n", wPid);
				sb.AppendFormat("DRIVER VER: [{0}]\r\n", vDriverVersion);
				sb.AppendFormat("NAME:       [{0}]\r\n", szPname);
				sb.AppendFormat("CHANNELS:   [{0}]\r\n", wChannels);
				sb.AppendFormat("FORMATS:    [{0}]\r\n", dwFormats);
				for(uint i = 1; i <= (uint)WAVE_FORMAT.WAVE_FORMAT_96S16; i *= 2)
				{
					if((i & dwFormats) == i)
					{
						sb.AppendFormat("\t{0} - YES\r\n", (WAVE_FORMAT)i);
					}
					else
					{
						sb.AppendFormat("\t{0} - NO\r\n", (WAVE_FORMAT)i);
					}
				}
				sb.AppendFormat("Options:    [{0}]\r\n", dwSupport);
				// Walks the four support bits 0x1 to 0x8.
				for(uint i = 1; i <= (uint)OPTIONAL_SUPPORT.WAVECAPS_LRVOLUME; i *= 2)
				{
					if((i & dwSupport) == i)
					{
						sb.AppendFormat("\t{0} - YES\r\n", (OPTIONAL_SUPPORT)i);
					}
					else
					{
						sb.AppendFormat("\t{0} - NO\r\n", (OPTIONAL_SUPPORT)i);
					}
				}				
				return sb.ToString();
			}
			#endregion
		}
		#region Wave Format Flags

		/// <summary>
		/// WAVE Format Flags
		/// </summary>
		public enum WAVE_FORMAT : uint
		{
			/// <summary>
			/// Invalid Wave Identifier
			/// </summary>
			WAVE_INVALIDFORMAT	= 0x00000000,
			/// <summary>
			/// 11.025 Khz., Mono, 8-bit
			/// </summary>
			WAVE_FORMAT_1M08	= 0x00000001,
			/// <summary>
			/// 11.025 Khz., Stereo, 8-bit
			/// </summary>
			WAVE_FORMAT_1S08	= 0x00000002,
			/// <summary>
			/// 11.025 Khz., Mono, 16-bit
			/// </summary>
			WAVE_FORMAT_1M16	= 0x00000004,
			/// <summary>
			/// 11.025 Khz., Stereo, 16-bit
			/// </summary>
			WAVE_FORMAT_1S16	= 0x00000008,
			/// <summary>
			/// 22.05 Khz., Mono, 8-bit
			/// </summary>
			WAVE_FORMAT_2M08	= 0x00000010,
			/// <summary>
			/// 22.05 Khz., Stereo, 8-bit
			/// </summary>
			WAVE_FORMAT_2S08	= 0x00000020,
			/// <summary>
			/// 22.05 Khz., Mono, 16-bit
			/// </summary>
			WAVE_FORMAT_2M16	= 0x00000040,
			/// <summary>
			/// 22.05 Khz., Stereo, 16-bit
			/// </summary>
			WAVE_FORMAT_2S16	= 0x00000080,
			/// <summary>
			/// 44.1 Khz., Mono, 8-bit
			/// </summary>
			WAVE_FORMAT_4M08	= 0x00000100,
			/// <summary>
			/// 44.1 Khz., Stereo, 8-bit
			/// </summary>
			WAVE_FORMAT_4S08	= 0x00000200,
			/// <summary>
			/// 44.1 Khz., Mono, 16-bit
			/// </summary>
			WAVE_FORMAT_4M16	= 0x00000400,
			/// <summary>
			/// 44.1 Khz., Stereo, 16-bit
			/// </summary>
			WAVE_FORMAT_4S16	= 0x00000800,
			/// <summary>
			/// 44.1 Khz., Mono, 8-bit
			/// </summary>
			WAVE_FORMAT_44M08	= 0x00000100,
			/// <summary>
			/// 44.1 Khz., Stereo, 8-bit
			/// </summary>
			WAVE_FORMAT_44S08	= 0x00000200,
			/// <summary>
			/// 44.1 Khz., Mono, 16-bit
			/// </summary>
			WAVE_FORMAT_44M16	= 0x00000400,
			/// <summary>
			/// 44.1 Khz., Stereo, 16-bit
			/// </summary>
			WAVE_FORMAT_44S16	= 0x00000800,
			/// <summary>
			/// 48 Khz., Mono, 8-bit
			/// </summary>
			WAVE_FORMAT_48M08	= 0x00001000,
			/// <summary>
			/// 48 Khz., Stereo, 8-bit
			/// </summary>
			WAVE_FORMAT_48S08	= 0x00002000,
			/// <summary>
			/// 48 Khz., Mono, 16-bit
			/// </summary>
			WAVE_FORMAT_48M16	= 0x00004000,
			/// <summary>
			/// 48 Khz., Stereo, 16-bit
			/// </summary>
			WAVE_FORMAT_48S16	= 0x00008000,
			/// <summary>
			/// 96 Khz., Mono, 8-bit
			/// </summary>
			WAVE_FORMAT_96M08	= 0x00010000,
			/// <summary>
			/// 96 Khz., Stereo, 8-bit
			/// </summary>
			WAVE_FORMAT_96S08	= 0x00020000,
			/// <summary>
			/// 96 Khz., Mono, 16-bit
			/// </summary>
			WAVE_FORMAT_96M16	= 0x00040000,
			/// <summary>
			/// 96 Khz., Stereo, 16-bit
			/// </summary>
			WAVE_FORMAT_96S16	= 0x00080000
		}
		#endregion
		#region Max Volume Options
		public enum OPTIONAL_SUPPORT : uint
		{
			WAVECAPS_PITCH			= 0x0001,
			WAVECAPS_PLAYBACKRATE	= 0x0002,
			WAVECAPS_VOLUME			= 0x0004,
			WAVECAPS_LRVOLUME		= 0x0008
		}
		#endregion

		#endregion
		#endregion

		#region API Imports
		#region Windows Multimedia API

		#region waveIn Subroutines
		/// <summary>
		/// The GetDevCaps imports bind the W entry points so szPname matches the Unicode layout.
		/// </summary>
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInGetNumDevs();
		
		[DllImport("winmm.dll", EntryPoint="waveInGetDevCapsW", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInGetDevCaps(int uDeviceID, ref WAVEINCAPS pwic, uint cbwic);

		/// <summary>
		/// The callback delegate must stay referenced as long as the device is open, or the
		/// collector may free it while winmm still calls it.
		/// </summary>
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInOpen(ref IntPtr phwi, int uDeviceID, ref WAVEFORMATEX pwfx, WaveInCallbackHandler dwCallback, uint dwInstance, uint fdwOpen);

		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInClose(IntPtr hwi);

		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInReset(IntPtr hwi);
		
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInStart(IntPtr hwi);

		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInStop(IntPtr hwi);

		/// <summary>
		/// cbwh is the header size in bytes, expected to match the marshalled WAVEHDR.
		/// </summary>
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInPrepareHeader(IntPtr hwi, WAVEHDR pwh, uint cbwh);

		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInUnprepareHeader(IntPtr hwi, WAVEHDR pwh, uint cbwh);

		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveInAddBuffer(IntPtr hwi, WAVEHDR pwh, uint cbwh);
		#endregion

		#region waveOut Subroutines
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveOutClose(IntPtr phwo);

		[DllImport("winmm.dll", EntryPoint="waveOutGetDevCapsW", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveOutGetDevCaps(int uDeviceID, ref WAVEOUTCAPS pwoc, uint cbwoc);
		
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveOutGetNumDevs();
		
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveOutOpen(ref IntPtr phwo, int uDeviceID, ref WAVEFORMATEX pwfx, WaveOutCallbackHandler dwCallback, uint dwInstance, uint fdwOpen);
		
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveOutPrepareHeader(IntPtr hwo, WAVEHDR pwh, uint cbwh);
		
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveOutReset(IntPtr phwo);
		
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveOutUnprepareHeader(IntPtr hwo, WAVEHDR pwh, uint cbwh);
		
		[DllImport("winmm.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint waveOutWrite(IntPtr hwo, WAVEHDR pwh, uint cbwh);
		#endregion

		#endregion
		#endregion

		#region Methods
		/// <summary>
		/// Get the Header Flags as a <see cref="string"/> value
		/// </summary>
		/// <param name="dwFlags">The dwFlags property of the Wave Header</param>
		/// <returns><see cref="string"/> value indicating the flags that are set</returns>
		public static string GetHeaderFlags(uint dwFlags)
		{
			// The starting capacity is only a hint; the builder grows as needed.
			StringBuilder sb = new StringBuilder(18);
			sb.AppendFormat("Value:[{0}] ", dwFlags);
			// A zero value is written as "0" after the value, since no flag name applies.
			if(dwFlags == 0)
			{
				sb.Append("0");
			}
			else
			{
				if((dwFlags & (uint)WAVEHDR.FLAGS.DONE) == (uint)WAVEHDR.FLAGS.DONE)
				{
					sb.AppendFormat("{0} ", WAVEHDR.FLAGS.DONE);
				}
				if((dwFlags & (uint)WAVEHDR.FLAGS.PREPARED) == (uint)WAVEHDR.FLAGS.PREPARED)
				{
					sb.AppendFormat("{0} ", WAVEHDR.FLAGS.PREPARED);
				}
				if((dwFlags & (uint)WAVEHDR.FLAGS.BEGINLOOP) == (uint)WAVEHDR.FLAGS.BEGINLOOP)
				{
					sb.AppendFormat("{0} ", WAVEHDR.FLAGS.BEGINLOOP);
				}
				if((dwFlags & (uint)WAVEHDR.FLAGS.ENDLOOP) == (uint)WAVEHDR.FLAGS.ENDLOOP)
				{
					sb.AppendFormat("{0} ", WAVEHDR.FLAGS.ENDLOOP);
				}
				if((dwFlags & (uint)WAVEHDR.FLAGS.INQUEUE) == (uint)WAVEHDR.FLAGS.INQUEUE)
				{
					sb.AppendFormat("{0} ", WAVEHDR.FLAGS.INQUEUE);
				}
			}
			// TrimEnd(null) removes trailing white space, dropping the space after the last flag
			// name.
			return sb.ToString().TrimEnd(null);
		}
		#endregion
	}
}
