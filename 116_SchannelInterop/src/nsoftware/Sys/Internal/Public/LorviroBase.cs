namespace nsoftware.Sys.Internal.Public
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class LorviroBase : StructBase
	{
		/// <summary>
		/// The second base argument is true only on the Win32Windows platform (Windows 95/98/Me).
		/// </summary>
		internal LorviroBase() : base(true, osPlatform == System.PlatformID.Win32Windows)
		{
		}

		//length of a device type
		protected static int LORVIRO_MaxDeviceType = 16 * CHAR_WIDTH;
		//length of a phone number
		protected static int LORVIRO_MaxPhoneNumber = 128 * CHAR_WIDTH;
		//length of an internet protocal (IP) address
		protected static int LORVIRO_MaxIpAddress = 15 * CHAR_WIDTH;
		//length of an internet packet exchange (IPX) address
		protected static int LORVIRO_MaxIpxAddress = 21 * CHAR_WIDTH;
		//length of an entry in the phone book
		protected static int LORVIRO_MaxEntryName = 256 * CHAR_WIDTH;
		//length of a device name
		protected static int LORVIRO_MaxDeviceName = 128 * CHAR_WIDTH;
		//length of callback number entry
		protected static int LORVIRO_MaxCallbackNumber = 128 * CHAR_WIDTH;
		//length of an area code
		protected static int LORVIRO_MaxAreaCode = 10 * CHAR_WIDTH;
		//length of X.25 pad type entry
		protected static int LORVIRO_MaxPadType = 32 * CHAR_WIDTH;
		//maximum length of a path
		protected static int LORVIRO_MaxPath = 260 * CHAR_WIDTH;
		//maximum length of an X.25 address
		protected static int LORVIRO_MaxX25Address = 200 * CHAR_WIDTH;
		//length of an X.25 facilities entry
		protected static int LORVIRO_MaxFacilities = 200 * CHAR_WIDTH;
		//length of an X.25 user data entry
		protected static int LORVIRO_MaxUserData = 200 * CHAR_WIDTH;
		//length of a reply in a RASDIALEXTENSIONS structure
		protected static int LORVIRO_MaxReplyMessage = 1024 * CHAR_WIDTH;
		//length of a DNS suffix list
		protected static int LORVIRO_MaxDnsSuffix = 256 * CHAR_WIDTH;
		//user id length for Win3.1/NT400
		protected static int UNLEN = 256 * CHAR_WIDTH;
		//password length for Win95/98
		protected static int PWLEN = 256 * CHAR_WIDTH;
		//domain length for Win95/98
		protected static int DNLEN = 15 * CHAR_WIDTH;
		//typical terminate string length
		protected static int TERM = CHAR_WIDTH;

	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal sealed class RASEAPINFO : LorviroBase
	{
		protected override int Size
		{
			get
			{
				int a = structSize;
				return a;
			}
		}

		public RASEAPINFO() {}

		internal static int posSizeofEapInfo = 0;
		/// <summary>
		/// The pointer field follows a 4-byte size field.
		/// </summary>
		internal static int posPBEapInfo = posSizeofEapInfo + 4;
		/// <summary>
		/// Total size depends on pointer width: 8 bytes with 4-byte pointers, 12 with 8-byte
		/// pointers.
		/// </summary>
		internal static int structSize = posPBEapInfo + PTR_SIZE;

	}
}
