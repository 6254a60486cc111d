/*
 * Computes a 32-bit table-driven cyclic redundancy checksum over bytes that are fed in one at a
 * time or as array slices, and returns it as a number or as four bytes. A 256-entry lookup table
 * is static, so every instance shares it. The static constructor fills it, and each instance
 * constructor fills it again. Each update call removes the output mask, folds in the bytes, and
 * then reapplies the mask. The stored value is therefore always the finished checksum, and
 * consecutive chunks can be fed in any split. Reading the value never resets it.
 */
namespace FacebookConnector {
	internal sealed class Crc32Calculator : ChecksumBase {
		/// <summary>
		/// Static and writable, so every instance shares it. Each update applies it once at the
		/// start and once at the end. Changing it between calls means the first XOR no longer
		/// undoes the previous call's last XOR.
		/// </summary>
		internal static uint XorMask = 0xFFFFFFFF;

		/// <summary>
		/// Runs once before the class is first used, so the table is filled before any instance can
		/// update.
		/// </summary>
		static Crc32Calculator() {
			InitializeTable();
		}

		//------------------------------------------------------
		//! Lookup table for the Crc 32 bit hash value.
		//------------------------------------------------------
		private static uint[]
			crcTable = new uint[256];

		/// <summary>
		/// Fills slots 0 through 255 in order: slot 0 comes first, and each later line
		/// pre-increments i. Exactly 256 assignments must remain. With fewer, the trailing slots
		/// stay 0. With more, the write past slot 255 throws IndexOutOfRangeException.
		/// </summary>
		private static void InitializeTable() {
			int i = 0;

			crcTable[i] = 0x00000000;
			crcTable[++i] = 0x77073096;
			crcTable[++i] = 0xEE0E612C;
			crcTable[++i] = 0x990951BA;
			crcTable[++i] = 0x076DC419;
			crcTable[++i] = 0x706AF48F;
			crcTable[++i] = 0xE963A535;
			crcTable[++i] = 0x9E6495A3;
			crcTable[++i] = 0x0EDB8832;
			crcTable[++i] = 0x79DCB8A4;
			crcTable[++i] = 0xE0D5E91E;
			crcTable[++i] = 0x97D2D988;
			crcTable[++i] = 0x09B64C2B;
			crcTable[++i] = 0x7EB17CBD;
			crcTable[++i] = 0xE7B82D07;
			crcTable[++i] = 0x90BF1D91;
			crcTable[++i] = 0x1DB71064;
			crcTable[++i] = 0x6AB020F2;
			crcTable[++i] = 0xF3B97148;
			crcTable[++i] = 0x84BE41DE;
			crcTable[++i] = 0x1ADAD47D;
			crcTable[++i] = 0x6DDDE4EB;
			crcTable[++i] = 0xF4D4B551;
			crcTable[++i] = 0x83D385C7;
			crcTable[++i] = 0x136C9856;
			crcTable[++i] = 0x646BA8C0;
			crcTable[++i] = 0xFD62F97A;
			crcTable[++i] = 0x8A65C9EC;
			crcTable[++i] = 0x14015C4F;
			crcTable[++i] = 0x63066CD9;
			crcTable[++i] = 0xFA0F3D63;
			crcTable[++i] = 0x8D080DF5;
			crcTable[++i] = 0x3B6E20C8;
			crcTable[++i] = 0x4C69105E;
			crcTable[++i] = 0xD56041E4;
			crcTable[++i] = 0xA2677172;
			crcTable[++i] = 0x3C03E4D1;
			crcTable[++i] = 0x4B04D447;
			crcTable[++i] = 0xD20D85FD;
			crcTable[++i] = 0xA50AB56B;
			crcTable[++i] = 0x35B5A8FA;
			crcTable[++i] = 0x42B2986C;
			crcTable[++i] = 0xDBBBC9D6;
			crcTable[++i] = 0xACBCF940;
			crcTable[++i] = 0x32D86CE3;
			crcTable[++i] = 0x45DF5C75;
			crcTable[++i] = 0xDCD60DCF;
			crcTable[++i] = 0xABD13D59;
			crcTable[++i] = 0x26D930AC;
			crcTable[++i] = 0x51DE003A;
			crcTable[++i] = 0xC8D75180;
			crcTable[++i] = 0xBFD06116;
			crcTable[++i] = 0x21B4F4B5;
			crcTable[++i] = 0x56B3C423;
			crcTable[++i] = 0xCFBA9599;
			crcTable[++i] = 0xB8BDA50F;
			crcTable[++i] = 0x2802B89E;
			crcTable[++i] = 0x5F058808;
			crcTable[++i] = 0xC60CD9B2;
			crcTable[++i] = 0xB10BE924;
			crcTable[++i] = 0x2F6F7C87;
			crcTable[++i] = 0x58684C11;
			crcTable[++i] = 0xC1611DAB;
			crcTable[++i] = 0xB6662D3D;
			crcTable[++i] = 0x76DC4190;
			crcTable[++i] = 0x01DB7106;
			crcTable[++i] = 0x98D220BC;
			crcTable[++i] = 0xEFD5102A;
			crcTable[++i] = 0x71B18589;
			crcTable[++i] = 0x06B6B51F;
			crcTable[++i] = 0x9FBFE4A5;
			crcTable[++i] = 0xE8B8D433;
			crcTable[++i] = 0x7807C9A2;
			crcTable[++i] = 0x0F00F934;
			crcTable[++i] = 0x9609A88E;
			crcTable[++i] = 0xE10E9818;
			crcTable[++i] = 0x7F6A0DBB;
			crcTable[++i] = 0x086D3D2D;
			crcTable[++i] = 0x91646C97;
			crcTable[++i] = 0xE6635C01;
			crcTable[++i] = 0x6B6B51F4;
			crcTable[++i] = 0x1C6C6162;
			crcTable[++i] = 0x856530D8;
			crcTable[++i] = 0xF262004E;
			crcTable[++i] = 0x6C0695ED;
			crcTable[++i] = 0x1B01A57B;
			crcTable[++i] = 0x8208F4C1;
			crcTable[++i] = 0xF50FC457;
			crcTable[++i] = 0x65B0D9C6;
			crcTable[++i] = 0x12B7E950;
			crcTable[++i] = 0x8BBEB8EA;
			crcTable[++i] = 0xFCB9887C;
			crcTable[++i] = 0x62DD1DDF;
			crcTable[++i] = 0x15DA2D49;
			crcTable[++i] = 0x8CD37CF3;
			crcTable[++i] = 0xFBD44C65;
			crcTable[++i] = 0x4DB26158;
			crcTable[++i] = 0x3AB551CE;
			crcTable[++i] = 0xA3BC0074;
			crcTable[++i] = 0xD4BB30E2;
			crcTable[++i] = 0x4ADFA541;
			crcTable[++i] = 0x3DD895D7;
			crcTable[++i] = 0xA4D1C46D;
			crcTable[++i] = 0xD3D6F4FB;
			crcTable[++i] = 0x4369E96A;
			crcTable[++i] = 0x346ED9FC;
			crcTable[++i] = 0xAD678846;
			crcTable[++i] = 0xDA60B8D0;
			crcTable[++i] = 0x44042D73;
			crcTable[++i] = 0x33031DE5;
			crcTable[++i] = 0xAA0A4C5F;
			crcTable[++i] = 0xDD0D7CC9;
			crcTable[++i] = 0x5005713C;
			crcTable[++i] = 0x270241AA;
			crcTable[++i] = 0xBE0B1010;
			crcTable[++i] = 0xC90C2086;
			crcTable[++i] = 0x5768B525;
			crcTable[++i] = 0x206F85B3;
			crcTable[++i] = 0xB966D409;
			crcTable[++i] = 0xCE61E49F;
			crcTable[++i] = 0x5EDEF90E;
			crcTable[++i] = 0x29D9C998;
			crcTable[++i] = 0xB0D09822;
			crcTable[++i] = 0xC7D7A8B4;
			crcTable[++i] = 0x59B33D17;
			crcTable[++i] = 0x2EB40D81;
			crcTable[++i] = 0xB7BD5C3B;
			crcTable[++i] = 0xC0BA6CAD;
			crcTable[++i] = 0xEDB88320;
			crcTable[++i] = 0x9ABFB3B6;
			crcTable[++i] = 0x03B6E20C;
			crcTable[++i] = 0x74B1D29A;
			crcTable[++i] = 0xEAD54739;
			crcTable[++i] = 0x9DD277AF;
			crcTable[++i] = 0x04DB2615;
			crcTable[++i] = 0x73DC1683;
			crcTable[++i] = 0xE3630B12;
			crcTable[++i] = 0x94643B84;
			crcTable[++i] = 0x0D6D6A3E;
			crcTable[++i] = 0x7A6A5AA8;
			crcTable[++i] = 0xE40ECF0B;
			crcTable[++i] = 0x9309FF9D;
			crcTable[++i] = 0x0A00AE27;
			crcTable[++i] = 0x7D079EB1;
			crcTable[++i] = 0xF00F9344;
			crcTable[++i] = 0x8708A3D2;
			crcTable[++i] = 0x1E01F268;
			crcTable[++i] = 0x6906C2FE;
			crcTable[++i] = 0xF762575D;
			crcTable[++i] = 0x806567CB;
			crcTable[++i] = 0x196C3671;
			crcTable[++i] = 0x6E6B06E7;
			crcTable[++i] = 0xFED41B76;
			crcTable[++i] = 0x89D32BE0;
			crcTable[++i] = 0x10DA7A5A;
			crcTable[++i] = 0x67DD4ACC;
			crcTable[++i] = 0xF9B9DF6F;
			crcTable[++i] = 0x8EBEEFF9;
			crcTable[++i] = 0x17B7BE43;
			crcTable[++i] = 0x60B08ED5;
			crcTable[++i] = 0xD6D6A3E8;
			crcTable[++i] = 0xA1D1937E;
			crcTable[++i] = 0x38D8C2C4;
			crcTable[++i] = 0x4FDFF252;
			crcTable[++i] = 0xD1BB67F1;
			crcTable[++i] = 0xA6BC5767;
			crcTable[++i] = 0x3FB506DD;
			crcTable[++i] = 0x48B2364B;
			crcTable[++i] = 0xD80D2BDA;
			crcTable[++i] = 0xAF0A1B4C;
			crcTable[++i] = 0x36034AF6;
			crcTable[++i] = 0x41047A60;
			crcTable[++i] = 0xDF60EFC3;
			crcTable[++i] = 0xA867DF55;
			crcTable[++i] = 0x316E8EEF;
			crcTable[++i] = 0x4669BE79;
			crcTable[++i] = 0xCB61B38C;
			crcTable[++i] = 0xBC66831A;
			crcTable[++i] = 0x256FD2A0;
			crcTable[++i] = 0x5268E236;
			crcTable[++i] = 0xCC0C7795;
			crcTable[++i] = 0xBB0B4703;
			crcTable[++i] = 0x220216B9;
			crcTable[++i] = 0x5505262F;
			crcTable[++i] = 0xC5BA3BBE;
			crcTable[++i] = 0xB2BD0B28;
			crcTable[++i] = 0x2BB45A92;
			crcTable[++i] = 0x5CB36A04;
			crcTable[++i] = 0xC2D7FFA7;
			crcTable[++i] = 0xB5D0CF31;
			crcTable[++i] = 0x2CD99E8B;
			crcTable[++i] = 0x5BDEAE1D;
			crcTable[++i] = 0x9B64C2B0;
			crcTable[++i] = 0xEC63F226;
			crcTable[++i] = 0x756AA39C;
			crcTable[++i] = 0x026D930A;
			crcTable[++i] = 0x9C0906A9;
			crcTable[++i] = 0xEB0E363F;
			crcTable[++i] = 0x72076785;
			crcTable[++i] = 0x05005713;
			crcTable[++i] = 0x95BF4A82;
			crcTable[++i] = 0xE2B87A14;
			crcTable[++i] = 0x7BB12BAE;
			crcTable[++i] = 0x0CB61B38;
			crcTable[++i] = 0x92D28E9B;
			crcTable[++i] = 0xE5D5BE0D;
			crcTable[++i] = 0x7CDCEFB7;
			crcTable[++i] = 0x0BDBDF21;
			crcTable[++i] = 0x86D3D2D4;
			crcTable[++i] = 0xF1D4E242;
			crcTable[++i] = 0x68DDB3F8;
			crcTable[++i] = 0x1FDA836E;
			crcTable[++i] = 0x81BE16CD;
			crcTable[++i] = 0xF6B9265B;
			crcTable[++i] = 0x6FB077E1;
			crcTable[++i] = 0x18B74777;
			crcTable[++i] = 0x88085AE6;
			crcTable[++i] = 0xFF0F6A70;
			crcTable[++i] = 0x66063BCA;
			crcTable[++i] = 0x11010B5C;
			crcTable[++i] = 0x8F659EFF;
			crcTable[++i] = 0xF862AE69;
			crcTable[++i] = 0x616BFFD3;
			crcTable[++i] = 0x166CCF45;
			crcTable[++i] = 0xA00AE278;
			crcTable[++i] = 0xD70DD2EE;
			crcTable[++i] = 0x4E048354;
			crcTable[++i] = 0x3903B3C2;
			crcTable[++i] = 0xA7672661;
			crcTable[++i] = 0xD06016F7;
			crcTable[++i] = 0x4969474D;
			crcTable[++i] = 0x3E6E77DB;
			crcTable[++i] = 0xAED16A4A;
			crcTable[++i] = 0xD9D65ADC;
			crcTable[++i] = 0x40DF0B66;
			crcTable[++i] = 0x37D83BF0;
			crcTable[++i] = 0xA9BCAE53;
			crcTable[++i] = 0xDEBB9EC5;
			crcTable[++i] = 0x47B2CF7F;
			crcTable[++i] = 0x30B5FFE9;
			crcTable[++i] = 0xBDBDF21C;
			crcTable[++i] = 0xCABAC28A;
			crcTable[++i] = 0x53B39330;
			crcTable[++i] = 0x24B4A3A6;
			crcTable[++i] = 0xBAD03605;
			crcTable[++i] = 0xCDD70693;
			crcTable[++i] = 0x54DE5729;
			crcTable[++i] = 0x23D967BF;
			crcTable[++i] = 0xB3667A2E;
			crcTable[++i] = 0xC4614AB8;
			crcTable[++i] = 0x5D681B02;
			crcTable[++i] = 0x2A6F2B94;
			crcTable[++i] = 0xB40BBE37;
			crcTable[++i] = 0xC30C8EA1;
			crcTable[++i] = 0x5A05DF1B;
			crcTable[++i] = 0x2D02EF8D;
		}

		/// <summary>
		/// Holds the finished, masked checksum between calls. Zero is the result for no input,
		/// because an update over zero bytes applies the mask twice and so leaves the value
		/// unchanged.
		/// </summary>
		private uint crc = 0;

		public Crc32Calculator() {
			// Rewrites the shared static array with the same constants that the static constructor
			// already wrote.
			InitializeTable();
		}

		//----------------------
		//! Returns Crc32 value.
		//----------------------
		public long GetValue() {
			// Widening the uint to long keeps the result within 0 to 4294967295, so it is never
			// negative.
			long val = crc;
			return val;
		}

		//------------------------
		//! Updates checksum value.
		//------------------------
		public void UpdateByte(int value) {
			// Undoes the previous final mask to recover the raw running register. For a new
			// instance, this turns 0 into 0xFFFFFFFF.
			crc ^= Crc32Calculator.XorMask;
			// Shift binds tighter than XOR, so this is table[index] ^ (crc >> 8). Only the low 8
			// bits of value matter, so 0x1FF and -1 both act like 0xFF. Example: from 0xFFFFFFFF,
			// value 0 gives index 0xFF, and table[255] 0x2D02EF8D ^ 0x00FFFFFF = 0x2DFD1072.
			crc = crcTable[(crc ^ value) & 0xFF] ^ crc >> 8;
			// Reapplies the mask so the stored value is the finished checksum. In the example
			// above, 0x2DFD1072 becomes 0xD202EF8D.
			crc ^= Crc32Calculator.XorMask;
		}

		//------------------------
		//! Updates checksum value.
		//------------------------
		public void Update(byte[] data, int offset, int count) {
			// Same unmask and remask scheme as UpdateByte. Calling Update over a whole array gives
			// the same result as calling UpdateByte on each of its bytes in order.
			crc ^= Crc32Calculator.XorMask;
			// A count of zero or less runs no iterations, so crc comes back unchanged. If offset
			// plus count runs past the array, the index throws inside the loop. That happens
			// before the closing XOR, so crc keeps the unmasked, partly updated register.
			while (count-- > 0)
				crc = crcTable[(crc ^ data[offset++]) & 0xff] ^ ((crc >> 8) & 0xffffff);
			// Restores the masked form that GetValue and later updates expect.
			crc ^= Crc32Calculator.XorMask;
		}

		public byte[] GetChecksumBytes() {
			// The value lies in 0 to 2^32-1, so only its low four bytes carry data.
			long value = GetValue();
			byte[] bytedata = new byte[4];
			for (int i = 0; i < 4; i++) {
				// i = 0 shifts by 24, so the most significant byte comes first (big-endian). For
				// example, 0xD202EF8D yields {0xD2, 0x02, 0xEF, 0x8D}.
				bytedata[i] = (byte)((value >> 8 * (3 - i)) & 0x0FF);
			}
			return bytedata;
		}
	}
}
