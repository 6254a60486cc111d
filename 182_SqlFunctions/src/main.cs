/*
 * Implements a license-key scheme plus a set of text formatters. CipherUtil normalizes keys to a
 * 32-symbol alphabet, chains 8-byte blocks through TEA encryption under a 16-byte key, and renders
 * 12 symbols of the result with a 5-bit encoding; ComputeKeyHash is the shared step that
 * BuildLicenseBlock uses to sign a key and ValidateLicense uses to check it. BuildLicense and
 * VerifyLicense pack and unpack a 128-character hex block (key, host hash, signature) whose byte
 * offsets must stay in step between them. VerifyLicense then dispatches on the sixth key character
 * to host, expiry or connection-count checks and returns numeric codes. Most byte helpers work in
 * place on zero-terminated buffers, so callers must leave room for padding and terminators. The
 * formatter classes turn one attribute value and string parameters into a result string; two base
 * classes enforce the single-value rule and rewrap any failure as a ScriptException.
 */
using System;

namespace SqlFunctions
{
    class CipherUtil
    {
        /// <summary>
        /// Output alphabet indexed by a 5-bit value: ten digit characters, then 22 upper-case
        /// letters that leave out I, L, O and Q. DecodeChar searches this same table, so reordering
        /// it changes every key and hash produced.
        /// </summary>
        internal static byte[] EncodeTable;

        static CipherUtil()
        {
            EncodeTable = new byte[32];
            EncodeTable[0] = (byte)'0';
            EncodeTable[1] = (byte)'1';
            EncodeTable[2] = (byte)'2';
            EncodeTable[3] = (byte)'3';
            EncodeTable[4] = (byte)'4';
            EncodeTable[5] = (byte)'5';
            EncodeTable[6] = (byte)'6';
            EncodeTable[7] = (byte)'7';
            EncodeTable[8] = (byte)'8';
            EncodeTable[9] = (byte)'9';
            EncodeTable[10] = (byte)'A';
            EncodeTable[11] = (byte)'B';
            EncodeTable[12] = (byte)'C';
            EncodeTable[13] = (byte)'D';
            EncodeTable[14] = (byte)'E';
            EncodeTable[15] = (byte)'F';
            EncodeTable[16] = (byte)'G';
            EncodeTable[17] = (byte)'H';
            EncodeTable[18] = (byte)'J';
            EncodeTable[19] = (byte)'K';
            EncodeTable[20] = (byte)'M';
            EncodeTable[21] = (byte)'N';
            EncodeTable[22] = (byte)'P';
            EncodeTable[23] = (byte)'R';
            EncodeTable[24] = (byte)'S';
            EncodeTable[25] = (byte)'T';
            EncodeTable[26] = (byte)'U';
            EncodeTable[27] = (byte)'V';
            EncodeTable[28] = (byte)'W';
            EncodeTable[29] = (byte)'X';
            EncodeTable[30] = (byte)'Y';
            EncodeTable[31] = (byte)'Z';
        }

        /// <summary>
        /// BytesToString and StringToBytes both go through Encoding.Default, so host names and keys
        /// must use the same default encoding when a license is built and when it is verified.
        /// </summary>
        public static string BytesToString(byte[] bArray, int iOff, int iLen)
        {
            return System.Text.Encoding.Default.GetString(bArray, iOff, iLen);
        }

        public static byte[] StringToBytes(string s)
        {
            return System.Text.Encoding.Default.GetBytes(s);
        }

        public static void CopyBytes(byte[] bSrc, int iSrcOff, byte[] bDest, int iDestOff, int iLen)
        {
            System.Array.Copy(bSrc, iSrcOff, bDest, iDestOff, iLen);
        }

        public static bool IsValidFlag(byte x)
        {
            switch ((char)x)
            {
                case 'A':
                case 'B':
                case 'C':
                case 'X':
                case 'Y':
                case 'S':
                case 'T':
                case 'P':
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Used by CheckExpiry and GetDaysRemaining to pick out the two date-bounded key types.
        /// </summary>
        public static bool IsCodeXY(byte x)
        {
            return x == (byte)'X' || x == (byte)'Y';
        }

        public static bool IsCodeP(byte x)
        {
            return x == (byte)'P';
        }

        public static bool IsCodeABC(byte x)
        {
            switch ((char)x)
            {
                case 'A':
                case 'B':
                case 'C':
                    return true;
            }
            return false;
        }

        public static bool IsCodeCT(byte x)
        {
            return x == (byte)'C' || x == (byte)'T';
        }

        public static bool IsCodeB(byte x)
        {
            return x == (byte)'B';
        }

        /// <summary>
        /// Runs the 32 TEA rounds on the two words in pv in place, with z as the four key words.
        /// The unchecked block lets every addition wrap modulo 2^32, which the round arithmetic
        /// depends on.
        /// </summary>
        internal static void TeaEncrypt(uint[] pv, uint[] z)
        {
            uint edx = pv[0];
            uint eax = pv[1];
            uint sum = 0;
            uint delta = 0x9e3779b9;

            unchecked
            {
                for (uint r = 32; r != 0; r--)
                {
                    sum += delta;
                    edx += ((eax << 4) + z[0]) ^ (eax + sum) ^ ((eax >> 5) + z[1]);
                    eax += ((edx << 4) + z[2]) ^ (edx + sum) ^ ((edx >> 5) + z[3]);
                }
            }
            pv[0] = edx;
            pv[1] = eax;
        }

        /// <summary>
        /// Builds the word little-endian, starting from the byte at off+3 as the high byte. For
        /// example, bytes 01 02 03 04 give 0x04030201.
        /// </summary>
        internal static uint ReadUInt32LE(byte[] array, int off)
        {
            uint res;
            res = (((uint)array[off + 0 + 3] & 0xff));
            res = ((uint)(res * 256) + ((uint)array[off + 0 + 2] & 0xFF));
            res = ((uint)(res * 256) + ((uint)array[off + 0 + 1] & 0xFF));
            res = ((uint)(res * 256) + ((uint)array[off + 0] & 0xFF));
            return res;
        }

        /// <summary>
        /// Inverse of ReadUInt32LE: the low byte goes first, so 0x04030201 is written as 01 02 03
        /// 04.
        /// </summary>
        internal static void WriteUInt32LE(uint u, byte[] array, int off)
        {
            array[off++] = (byte)((uint)u & 0xFF);
            array[off++] = (byte)((uint)(u >> 8) & 0xFF);
            array[off++] = (byte)((uint)(u >> 16) & 0xFF);
            array[off++] = (byte)((uint)(u >> 24) & 0xFF);

        }

        /// <summary>
        /// Encrypts one 8-byte block as two little-endian words. The 16-byte key is read from key
        /// at the same off, and the result is written back at data indices 0 to 7. Every caller
        /// here passes off 0, with key holding at least 16 bytes.
        /// </summary>
        internal static void EncryptBlock(byte[] data, int off, byte[] key)
        {
            uint[] v = new uint[2];
            uint[] k = new uint[4];
            int i;

            for (i = 0; i < 2; i++) v[i] = ReadUInt32LE(data, off + i * 4);
            for (i = 0; i < 4; i++) k[i] = ReadUInt32LE(key, off + i * 4);
            TeaEncrypt(v, k);

            for (i = 0; i < 2; i++)
            {
                WriteUInt32LE(v[i], data, i * 4);
            }
        }

        /// <summary>
        /// Spreads the first ash bits of a, packed 8 per byte, into 5-bit groups, one group per
        /// byte, in place. It walks from the highest bit down so that each source byte is read
        /// before later writes reuse it. When a group starts (i % 5 == 0), the three high bits of
        /// that byte are cleared, leaving a value 0 to 31 that EncodeChar can index.
        /// </summary>
        internal static void SetBitPattern(byte[] a, int ash)
        {
            int i = ash - 1;
            while (i >= 0)
            {
                if ((a[i / 8] & (1 << (i % 8))) != 0)
                {
                    a[i / 5] |= (byte)(((1 << (i % 5))));
                }
                else
                {
                    a[i / 5] &= (byte)((~(1 << (i % 5)) & 0xff));
                }
                if ((i % 5) == 0)
                    a[i / 5] &= 0x1f;
                i--;
            }
        }


        /// <summary>
        /// The % 32 keeps any byte inside the table. Only the low five bits count, so 33 encodes
        /// the same as 1.
        /// </summary>
        internal static byte EncodeChar(byte x)
        {
            return EncodeTable[(int)x % 32];
        }

        /// <summary>
        /// Returns the table index of c, or -1 for characters outside the alphabet. Lower case is
        /// folded to upper first, and the four letters missing from the table are mapped onto digit
        /// characters, so 'o' decodes the same as '0'.
        /// </summary>
        internal static sbyte DecodeChar(byte c)
        {
            int i;

            if (c >= 'a' && c <= 'z')
                c -= 32;
            if (c == 'I') c = 49;
            if (c == 'L') c = 49;
            if (c == 'O') c = 48;
            if (c == 'Q') c = 48;

            for (i = 0; i < 32; i++)
                if (c == EncodeTable[i]) return (sbyte)i;
            return -1;
        }

        internal static byte ToUpperAscii(byte c)
        {
            if (c >= 'a' && c <= 'z')
                c -= 32;
            return c;
        }

        /// <summary>
        /// Normalizes a zero-terminated string in place, starting at off. Each accepted character
        /// is re-encoded to its canonical form and compacted toward off, other characters are
        /// dropped, and the freed tail is zeroed. For example, "a-b" becomes "AB" followed by
        /// zeros, and the method returns 2. The buffer must hold a zero at or after off, or the
        /// scan runs past its end.
        /// </summary>
        protected internal static int DecodeInPlace(byte[] buf, int off)
        {
            int i = off, o = off;
            /* Iterate till the end of the NULL terminated string */
            while (buf[i] != 0)
            {
                /* Convert non base32 characters into NULL */
                sbyte d = DecodeChar(buf[i]);
                // Reading position i is never behind writing position o, so overwriting buf[o]
                // cannot destroy a character that has not been read yet.
                if (-1 != d)
                    buf[o++] = EncodeChar((byte)d);
                else
                    buf[i] = 0;
                i++;
            }
            // Zeroes everything between the compacted end and the old terminator, so the result
            // stays zero-terminated.
            for (int j = o; j < i; j++)
                buf[j] = 0;

            return o - off;
        }

        /// <summary>
        /// Renders len bytes as symbols, 5 input bytes to 8 output characters. len is first padded
        /// with zeros to a multiple of 5, and buf must have room for those pad bytes plus one more.
        /// For example, len 8 pads to 10, giving shift 16 output symbols followed by a zero
        /// terminator at index 16.
        /// </summary>
        internal static byte[] Base32Encode(byte[] buf, int len)
        {

            for (; len % 5 != 0; len++)
                buf[len] = 0;

            buf[len] = 0;

            int shift = (len / 5) * 8;
            /* Allocate a buffer long enough for all the bits */
            byte[] shiftBuf = new byte[shift + 1];
            for (int i = 0; i < len; i++)
            {
                shiftBuf[i] = buf[i];
            }

            // Regroups the 8-bit bytes into 5-bit values in place; each one is then replaced by
            // its alphabet symbol below.
            SetBitPattern(shiftBuf, len * 8);

            for (int i = 0; i < shift; i++)
                shiftBuf[i] = EncodeChar(shiftBuf[i]);

            shiftBuf[shift] = 0;
            return shiftBuf;
        }


        protected internal static void AddDigits(byte[] target, byte skVal, byte v1)
        {
            for (int i = 0; i < 16; i++)
            {
                target[i] += (byte)(skVal - 48 + v1 - 48);
            }
        }

        /// <summary>
        /// Computes a chained TEA digest of a normalized string, optionally followed by a separator
        /// byte and a normalized mac. The input is zero-padded to whole 8-byte blocks, and each
        /// block is XORed into the running 8-byte value, which is then encrypted with pk. data must
        /// fit in the 301-byte work buffer. Only the first 8 bytes of the returned 14 carry the
        /// digest; the rest stay zero, as does the whole array when data normalizes to nothing.
        /// </summary>
        internal static byte[] EncryptCbc(byte[] data, byte[] mac, byte[] pk)
        {
            byte[] ret;
            byte[] k = new byte[301];
            byte[] kf = new byte[14];

            CopyBytes(data, 0, k, 0, data.Length);

            var noOfChar = DecodeInPlace(k, 0);
            if (noOfChar == 0)
            {
                ret = kf;
                return ret;
            }


            /* Add mac and NULL if mac is given */
            if (mac != null && mac.Length > 0)
            {
                // Byte 42 is written after the normalized data. The DecodeInPlace call below
                // starts just past it, so the separator survives normalization.
                k[noOfChar++] = 42;
                int i;
                // Copies mac up to its first zero byte, its end, or the last slot of k, whichever
                // comes first, so a mac without a terminator still stops.
                for (i = noOfChar; i < k.Length - 1 && i - noOfChar < mac.Length && mac[i - noOfChar] != 0; i++)
                {
                    k[i] = mac[i - noOfChar];
                }
                k[i] = 0;
                noOfChar += DecodeInPlace(k, noOfChar);

            }
            /* round off to blocks of 8 */

            while (noOfChar % 8 != 0)
            {
                k[noOfChar++] = 0;
            }
            // For example, 3 data characters with no mac pad to 8 and form one block; 10
            // characters pad to 16 and form two chained blocks.
            for (int i = 0; i < noOfChar / 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    kf[j] ^= k[i * 8 + j];
                }
                EncryptBlock(kf, 0, pk);
            }
            ret = kf;
            return (ret);
        }


        /// <summary>
        /// Produces the 12-symbol signature of data plus mac under key pk. The 8 digest bytes are
        /// padded to 10 and encoded into 16 symbols, and the zero at index 12 cuts the result to 12
        /// symbols. HashHostName uses only the first 8 of them.
        /// </summary>
        internal static byte[] ComputeKeyHash(byte[] data, byte[] mac, byte[] pk)
        {
            byte[] buffer = EncryptCbc(data, mac, pk);
            buffer = Base32Encode(buffer, 8);
            buffer[12] = 0;
            byte[] ret = buffer;
            return ret;
        }

        /// <summary>
        /// Checks the signature p against the hash of key k, mac m and cipher key l. After
        /// normalization, p may be either 6 or 12 symbols, and it must equal the same leading part
        /// of the computed hash. Returns 0 on a match, 1 when p stops short (for example 9
        /// symbols), 2 on the first differing symbol, and 3 when p runs past 12 symbols. The
        /// 31-byte buffer caps p at 30 bytes before its terminator.
        /// </summary>
        public static int ValidateLicense(byte[] k, byte[] m, byte[] p, byte[] l)
        {
            /* Copy string and add NULL characters */
            byte[] buffer = new byte[31];
            int i = 0;
            while (i < p.Length && p[i] != 0)
            {
                buffer[i] = p[i];
                i++;
            }
            buffer[i] = 0;
            DecodeInPlace(buffer, 0);

            byte[] pk = ComputeKeyHash(k, m, l);
            int valid = 1;
            // The compare length depends on whether a seventh symbol exists, so both short and
            // full signatures are accepted.
            for (i = 0; i < ((buffer[6] == 0) ? 6 : 12); i++)
            {
                if (buffer[i] != 0)
                    valid = 0;
                if (buffer[i] == 0)
                    return 1;
                if (buffer[i] != pk[i])
                    return 2;
            }
            if (buffer[12] != 0)
                return 3;
            else if (valid != 0)
                return 4;
            return 0;
        }

        /// <summary>
        /// Hashes the machine name, or, when the cluster environment variable is set and non-empty,
        /// the host name stored in the registry under the Tcpip parameters key. A failure while
        /// reading the registry is swallowed and leaves the plain machine name in use. A failure
        /// reading the machine name returns a fixed eight-character string instead of a hash.
        /// </summary>
        public static String GetHostName()
        {
            String strHostName = "";
            try
            {
                strHostName = System.Environment.MachineName;
                try
                {
                    /* Check for cluster and use cluster name instead */
                    var acn = System.Environment.GetEnvironmentVariable("_CLUSTER_NETWORK_NAME_");
                    if (acn != null && acn.Length > 0)
                    {

                        string nvHostName = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters").GetValue("NV Hostname");

                        strHostName = nvHostName;

                    }
                }
                catch
                {
                }
            }
            catch (Exception)
            {
                return "00000000";
            }

            return HashHostName(strHostName);

        }

        /// <summary>
        /// Prefixes the host name bytes with 'A', so even an empty name gives one character to
        /// hash, then signs it with a fixed 16-byte key and no mac. The first 8 symbols of the
        /// 12-symbol result become the host identifier. Characters outside the alphabet, such as
        /// '-', are dropped by normalization, and names longer than 99 bytes do not fit the buffer.
        /// </summary>
        public static String HashHostName(String strHostName)
        {

            byte[] name = new byte[100];
            byte[] mac = StringToBytes(strHostName);

            CopyBytes(mac, 0, name, 1, mac.Length);
            name[0] = (byte)'A';


            /* get prepare key */
            byte[] pk = {(byte)'K', (byte)'E', (byte)'Y', (byte)'_', (byte)'P',
                        (byte)'L', (byte)'A', (byte)'C', (byte)'E', (byte)'H',
                        (byte)'O', (byte)'L', (byte)'D', (byte)'E', (byte)'R', (byte)'_'};

            /* generate trial key */
            byte[] buffer = ComputeKeyHash(name, new byte[] { }, pk);

            String key = BytesToString(buffer, 0, 8);

            return key;
        }
        /// <summary>
        /// Expands len bytes into 2*len upper-case hex characters in the same array, so data must
        /// hold at least 2*len bytes. It walks from the last byte down because byte i is written to
        /// positions 2i and 2i+1, which are at or beyond i. For example, 0x3F becomes '3','F'.
        /// </summary>
        public static byte[] HexEncode(byte[] data, int len)
        {

            /* buffer to convert to ASCII */
            byte[] fU = new byte[16] { (byte)'0', (byte)'1', (byte)'2', (byte)'3', (byte)'4', (byte)'5', (byte)'6', (byte)'7', (byte)'8', (byte)'9', (byte)'A', (byte)'B', (byte)'C', (byte)'D', (byte)'E', (byte)'F' };
            byte v;
            for (int i = len - 1; i >= 0; i--)
            {
                v = data[i];
                data[2 * i + 1] = fU[v & 0xF];
                v >>= 4;
                data[2 * i] = fU[v & 0xF];
            }

            return data;
        }

        /// <summary>
        /// Turns len hex characters back into len/2 bytes in place. Writing data[i] only after
        /// reading positions 2i and 2i+1 keeps unread input intact. Only digits and upper-case A to
        /// F are accepted; any other character zeros the first len bytes and returns at once, which
        /// VerifyLicense then sees as a leading zero.
        /// </summary>
        public static byte[] HexDecode(byte[] data, int len)
        {
            for (int i = 0; i < len / 2; i++)
            {
                byte d1 = data[2 * i];
                if (d1 >= (byte)'0' && d1 <= (byte)'9')
                {
                    data[i] = (byte)((d1 - '0') << 4);
                }
                else if (d1 >= (byte)'A' && d1 <= (byte)'F')
                {
                    data[i] = (byte)((d1 - 'A' + 10) << 4);
                }
                else
                {
                    for (int j = 0; j < len; j++)
                        data[j] = 0;
                    return data;
                }

                d1 = data[2 * i + 1];
                if (d1 >= (byte)'0' && d1 <= (byte)'9')
                {
                    data[i] += (byte)(d1 - '0');
                }
                else if (d1 >= (byte)'A' && d1 <= (byte)'F')
                {
                    data[i] += (byte)(d1 - 'A' + 10);
                }
                else
                {
                    for (int j = 0; j < len; j++)
                        data[j] = 0;
                    return data;
                }
            }

            return data;
        }

        /// <summary>
        /// Lays out a 64-byte license record and hex-encodes it into buf, which must hold at least
        /// 129 bytes. The layout is: normalized key in bytes 0 to 39, the first 8 bytes of pk in 40
        /// to 47, and the 12-symbol signature of key plus pk under dk in 50 to 61. Bytes 48, 49, 62
        /// and 63 keep whatever buf already held. When the key normalizes to nothing, buf comes
        /// back with a zero first byte and nothing else written. VerifyLicense reads back these
        /// same offsets.
        /// </summary>
        public static byte[] BuildLicenseBlock(byte[] buf, byte[] key, byte[] pk, byte[] dk)
        {
            byte[] ret;

            if (buf != null)
            {
                // Setting the first byte to zero lets a caller detect the early empty-key return.
                buf[0] = 0;
            }

            DecodeInPlace(key, 0);
            if (key[0] == 0)
            {
                ret = buf;
                return ret;
            }
            byte[] hash = ComputeKeyHash(key, pk, dk);
            for (int i = 0; i < 40; i++)
            {
                buf[i] = key[i];
            }
            for (int i = 40; i < 48; i++)
            {
                buf[i] = pk[i - 40];
            }
            for (int i = 50; i < 62; i++)
            {
                buf[i] = hash[i - 50];
            }

            buf = HexEncode(buf, 64);
            buf[128] = (byte)'\0';
            ret = buf;
            return ret;
        }

        /// <summary>
        /// Binds the license to this machine by passing the host hash as the mac argument, so the
        /// signature covers the host hash as well as the key.
        /// </summary>
        public static byte[] BuildLicense(byte[] buf, byte[] key, byte[] dk)
        {
            byte[] mid = StringToBytes(GetHostName());
            byte[] sid = BuildLicenseBlock(buf, key, mid, dk);
            return sid;
        }

        /// <summary>
        /// Decodes a hex license block and checks it. Codes: 17 for a null or short block (129
        /// bytes or more are needed, counting a final terminator slot), 18 when decoding fails or
        /// the record starts with zero, and any nonzero ValidateLicense result unchanged. After
        /// that, the sixth key character decides the rest: host and expiry checks for X/Y, 19 for
        /// Z, a connection count for C, 10 for unrecognized characters, and special handling for
        /// A/B. conn of 0 skips the count check.
        /// </summary>
        public static int VerifyLicense(byte[] kb, byte[] dk, int conn)
        {
            var lib = kb;
            if (lib == null)
            {
                return 17;
            }

            int len = lib.Length - 1;
            if (len < 128)
            {
                return 17;
            }
            // HexDecode leaves 64 record bytes at the front; the zero at 64 ends the key string
            // for the later DecodeInPlace in CheckExpiry.
            lib = HexDecode(lib, 128);
            lib[64] = (byte)'\0';

            if (lib[0] == 0)
            {
                return 18;
            }

            byte[] buf = new byte[40];
            byte[] pk = new byte[9];
            byte[] username = new byte[16];
            int j = 0;
            for (j = 0; j < 40; j++)
            {
                buf[j] = lib[j];
            }
            for (j = 40; j < 49; j++)
            {
                pk[j - 40] = lib[j];
            }
            for (j = 50; j < 62; j++)
            {
                username[j - 50] = lib[j];
            }

            int sid;
            sid = ValidateLicense(buf, pk, username, dk);
            if (sid != 0)
            {
                return sid;
            }

            // The key was normalized when built, so ToUpperAscii only matters for a record whose
            // key bytes were written some other way.
            switch ((char)ToUpperAscii(lib[5]))
            {
                case 'A':
                case 'B':
                    byte[] tmp = new byte[41];
                    CopyBytes(lib, 0, tmp, 0, 40);
                    tmp[40] = 0;
                    DecodeInPlace(tmp, 0);
                    // Compares the normalized 40 key bytes as text against a fixed string and
                    // returns 24 on equality; otherwise the license passes with code 0.
                    if (BytesToString(tmp, 0, tmp.Length - 1).Equals("N1RN1R"))
                    {
                        return 24;
                    }
                    else
                    {
                        return sid;
                    }
                default:
                    break;
                case 'X':
                case 'Y':
                    // The stored 8-byte host hash must match this machine's current host hash
                    // exactly, so a renamed machine gets code 20.
                    byte[] hd = StringToBytes(GetHostName());
                    for (j = 0; j < 8; j++)
                    {
                        if (hd[j] != lib[40 + j])
                        {
                            return 20;
                        }
                    }
                    return CheckExpiry(lib);
                case 'Z':
                    return 19;
                case 'C':
                    if (conn == 0)
                    {
                        return sid;
                    }

                    // Key characters 7 and 8 form a two-digit count. For example, "05" requires
                    // conn to be 5; any other value gives 11.
                    if (conn != 10 * (lib[6] - 48) + lib[7] - 48)
                    {
                        return 11;
                    }

                    return 0;

            }

            return 10;

        }

        /// <summary>
        /// For key types X, Y and Z, checks today against a date window encoded in the key, using
        /// rough day counts of 365 per year since 2000 and 30 per month. Characters 7 to 14 are
        /// read as month, day, year and a two-digit width, and the width is multiplied by 10 for Y.
        /// For example, "03150310" gives licDate 365*3 + 30*3 + 15 = 1200 and width 10. The result
        /// is 9 past day 1210, 12 before day 1190, and 0 otherwise. The buffer is normalized in
        /// place, so the caller's bytes change.
        /// </summary>
        public static int CheckExpiry(byte[] buf)
        {
            buf[(buf.Length - 1)] = 0;
            DecodeInPlace(buf, 0);

            /* Check the 6 digit date */
            if (IsCodeXY(buf[5]) || buf[5] == 'Z')
            {
                int d1 = 10 * (buf[12] - 48) + (buf[13] - 48);
                if (buf[5] == (byte)'Y')
                    d1 = 10 * d1;
                var dt = DateTime.Now;
                int curDate = 365 * (dt.Year - 2000) + 30 * (dt.Month) + dt.Day;
                int licDate = 365 * (10 * (buf[10] - 48) + (buf[11] - 48))
                    + 30 * (10 * (buf[6] - 48) + (buf[7] - 48)) + (10 * (buf[8] - 48) + (buf[9] - 48));
                if (curDate > licDate + d1)
                {
                    return 9;
                }
                else if (curDate < licDate - d1)
                {
                    return 12;
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same key fields and day arithmetic as CheckExpiry, but returns the days left
        /// instead of a code. Unlike CheckExpiry, the lower bound is licDate itself, not licDate
        /// minus the width. With the example there (licDate 1200, width 10), day 1205 gives 5, and
        /// days before 1200 or after 1210 give 0.
        /// </summary>
        public static int GetDaysRemaining(byte[] buf)
        {
            buf[(buf.Length - 1)] = 0;
            DecodeInPlace(buf, 0);

            /* Check the 6 digit date */
            if (IsCodeXY(buf[5]) || buf[5] == 'Z')
            {
                int d1 = 10 * (buf[12] - 48) + (buf[13] - 48);
                if (buf[5] == (byte)'Y')
                    d1 = 10 * d1;
                var dt = DateTime.Now;
                int curDate = 365 * (dt.Year - 2000) + 30 * (dt.Month) + dt.Day;
                int licDate = 365 * (10 * (buf[10] - 48) + (buf[11] - 48))
                    + 30 * (10 * (buf[6] - 48) + (buf[7] - 48)) + (10 * (buf[8] - 48) + (buf[9] - 48));
                if (curDate > licDate + d1)
                {
                    return 0;
                }
                else if (curDate < licDate)
                {
                    return 0;
                }
                else
                    return (licDate + d1 - curDate);
            }
            return 0;
        }

    }

    /// <summary>
    /// The EvaluateAttributes wrapper rejects multi-valued, empty or null input before calling
    /// Evaluate. Every exception, including the two it throws itself, is caught and rethrown as a
    /// new ScriptException built from this formatter's type name and the message.
    /// </summary>
    abstract class SingleValueFormatterBase
    {

        public abstract string Evaluate(string val, string[] parameters);

        public string EvaluateAttributes(string[] vals, string[] parameters)
        {
            try
            {
                if (vals.Length > 1)
                {
                    throw new ScriptException(CoreHelpers.GetTypeName(this), "This formatter accepts only single valued attributes.");
                }
                if (vals.Length < 1 || vals[0] == null)
                {
                    throw new ScriptException(CoreHelpers.GetTypeName(this), "The attribute does not exist. This formatter cannot be called with nonexistent attributes.");
                }
                return Evaluate(vals[0], parameters);
            }
            catch (Exception e)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), CoreHelpers.GetExceptionMessage(e));
            }
        }
    }

    class AbsFormatter : SingleValueFormatterBase, IFormatter
    {
        public String GetInfo()
        {
            return "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "()]' desc='Returns the absolute value of the numeric attribute value.'>"
            + "<ns prefix=Math"
            + "             name=http://www.melmetro.com/formatters/math /><output desc='The absolute value of the specified attribute value.'/></rsb:info>";
        }

        /// <summary>
        /// Passes 0 as the parse fallback before taking the absolute value.
        /// </summary>
        public override string Evaluate(string val, string[] parameters)
        {
            return CoreHelpers.DoubleToString(Math.Abs(CoreHelpers.ParseDoubleOrDefault(val, 0)));
        }
    }

    class AddFormatter : SingleValueFormatterBase, IFormatter
    {
        public String GetInfo()
        {
            return "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "([value])]' desc='Returns the sum of the numeric attribute value and the value specified by the parameter.'>"
            + "<ns prefix=Math"
            + "             name=http://www.melmetro.com/formatters/math /><input name='value' desc='The numeric value to add to the specified attribute value. Default is 1.' default='1'/><output desc='Result of adding the specified parameter value to the attribute value.'/></rsb:info>";
        }
        /// <summary>
        /// The addend is 1 when no parameter is given, and 1 is also the fallback for an
        /// unparseable parameter. For example, "2.5" with "3" sums to 5.5, and "2.5" with no
        /// parameter sums to 3.5.
        /// </summary>
        public override string Evaluate(string val, string[] parameters)
        {
            double baseVal = CoreHelpers.ParseDoubleOrDefault(val, 0);
            double addVal = 1;
            if (parameters != null && parameters.Length > 0)
            {
                addVal = CoreHelpers.ParseDoubleOrDefault(parameters[0], 1);
            }
            return CoreHelpers.DoubleToString(baseVal + addVal);
        }
    }

    class StyleFormatter : SingleValueFormatterBase, IFormatter
    {
        public String GetInfo()
        {
            return "<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) + "(style)]' desc='Adds style to the string represented by the attribute value.'>"
                    + "<ns prefix=HTML"
                    + "             name=http://www.melmetro.com/formatters/html />"
                    + "<input "
                    + " name='style'"
                    + " desc='The style to apply to the string represented by the attribute value.'"
                    + " required='true' />"
                    + "<output desc='The string after the style was added.' /></rsb:info>";
        }

        /// <summary>
        /// Inserts the style parameter and the value into the span text exactly as given, with no
        /// escaping.
        /// </summary>
        public override string Evaluate(string val, string[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }
            return "<span style=\"" + parameters[0] + "\">" + val + "</span>";
        }
    }

    class AndFormatter : SingleValueFormatterBase, IFormatter
    {
        public String GetInfo()
        {
            return "<rsb:info title='[rss:attr | add(value)]' desc='Returns the AND of two values.  The values provided on each side must be 1/0, yes/no or true/false.'>"
                    + "<ns prefix=Math"
                    + "             name=http://www.melmetro.com/formatters/math />"
                    + "<input"
                    + " name='value'"
                    + " desc='The boolean value to compare by.'"
                    + " required='true' />"
                    + "<output desc='The binary AND of the two inputs.'/></rsb:info>";
        }

        /// <summary>
        /// Returns "false" as soon as the value fails to parse as true or its parse throws, so the
        /// parameter is only examined when the value is true. Only when both parse as true is the
        /// result "true".
        /// </summary>
        public override String Evaluate(String val, String[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must provide one parameter.");
            }
            try
            {
                bool a = CoreHelpers.ParseBoolOrDefault(val, false);
                if (!a)
                    return "false";
            }
            catch (Exception)
            {
                return "false";
            }
            try
            {
                if (!CoreHelpers.ParseBoolOrDefault(parameters[0], false))
                    return "false";
            }
            catch (Exception)
            {
                return "false";
            }
            return "true";
        }
    }

    /// <summary>
    /// Implements IFormatter directly, without a base class, so it accepts any number of values and
    /// its own exceptions are not rewrapped.
    /// </summary>
    class ArrayFindFormatter : IFormatter
    {
        public string GetInfo()
        {
            return "<rsb:info title='[rss:attr | arrayfind(substring)]' desc='Returns the index at which the string is found in the attribute array. The index is 1 based.'>"
                + "<ns prefix=String"
                + "         name=http://www.melmetro.com/formatters/string />"
                + "<input"
                + " name='searchstring'"
                + " desc='The string to search for in the original value.'"
                + " required='true' />"
                + "<output desc='The index at which the string is found.  If the string is not found, -1 is returned.'/></rsb:info>";
        }

        /// <summary>
        /// Returns the 1-based position of the first value that exactly equals the parameter,
        /// skipping null entries, or -1 when none matches. For example, a search for "b" in
        /// ["a","b","b"] returns 2.
        /// </summary>
        public string EvaluateAttributes(string[] vals, string[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }
            for (int i = 0; i < vals.Length; i++)
            {
                if (vals[i] != null && vals[i].Equals(parameters[0]))
                {
                    return CoreHelpers.IntToString(i + 1);
                }
            }
            return CoreHelpers.IntToString(-1);
        }
    }



    /// <summary>
    /// Same wrapper as SingleValueFormatterBase, except that a single null value is passed on to
    /// Evaluate instead of being rejected.
    /// </summary>
    abstract class RequiredValueFormatterBase
    {
        public abstract string Evaluate(string val, string[] parameters);

        public string EvaluateAttributes(string[] vals, string[] parameters)
        {
            try
            {
                if (vals.Length > 1)
                {
                    throw new ScriptException(CoreHelpers.GetTypeName(this), "This formatter accepts only single valued attributes.");
                }
                if (vals.Length < 1)
                {
                    throw new ScriptException(CoreHelpers.GetTypeName(this), "Attribute value is required.");
                }
                return Evaluate(vals[0], parameters);
            }
            catch (Exception e)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), CoreHelpers.GetExceptionMessage(e));
            }
        }
    }

    class AzureLinkFormatter : RequiredValueFormatterBase, IFormatter
    {
        public string GetInfo()
        {
            return "<rsb:info title='[ rss:attr | azurelink(sharedkey, account, container, blob) ]' desc='Retrieves the link required for Azure.'>"
                + "<ns prefix=Miscellaneous"
                + "    name=http://www.melmetro.com/formatters/misc />"

                + "<input name=sharedkey   desc='The shared key used to access Azure.' required=true />"

                + "<input name=account     desc='The account used to access Azure.' required=true />"

                + "<input name=container   desc='The name of the container.' required=true />"

                + "<input name=blob        desc='The name of the blob.' required=true />"

                + "<input name=contenttype desc='The optional content type of the file.' />"

                + "<output desc='The link required for Azure.'/></rsb:info>";
        }

        /// <summary>
        /// Parameters are positional: shared key, account, container, blob, then an optional
        /// content type. Only the shared key and the content type go through EncodeUrlSafe;
        /// account, container and blob are inserted as given. The attribute value itself is not
        /// used.
        /// </summary>
        public override string Evaluate(string val, string[] parameters)
        {
            if (parameters.Length < 4)
            {
                throw new ScriptException("missingparameters", "You must provide at least a shared key, account, container, and blob name in order to retrieve a link.");
            }

            string ret = "mscs://" + parameters[1] + ".blob.core.windows.net/" + parameters[2] + "/" + parameters[3] + "?SharedKey=" + CoreHelpers.EncodeUrlSafe(parameters[0]);
            if (parameters.Length > 4)
            {
                ret += "&contentType=" + CoreHelpers.EncodeUrlSafe(parameters[4]);
            }
            return ret;
        }
    }

    class Base64DecodeFormatter : SingleValueFormatterBase, IFormatter
    {

        public String GetInfo()
        {
            return "<rsb:info title = '[rss:attr | base64decode()]' desc='Converts the attribute value to an base-64-decoded string.'>"
                    + "<ns prefix=String"
                    + "         name=http://www.melmetro.com/formatters/string />"
                    + "<output desc='The result of base-64 decoding.'/></rsb:info>";
        }

        /// <summary>
        /// An empty or null value short-circuits to an empty string, so DecodeBase64String is only
        /// reached with text.
        /// </summary>
        public override string Evaluate(string val, string[] parameters)
        {

            if (!CoreHelpers.IsNullOrEmpty(val))
            {
                return CoreHelpers.DecodeBase64String(val);
            }
            else
            {
                return "";
            }
        }
    }

    class Base64EncodeFormatter : SingleValueFormatterBase, IFormatter
    {
        public String GetInfo()
        {
            return "<rsb:info title = '[rss:attr | base64encode()]' desc='Converts the attribute value to an base-64-encoded string.'>"
                    + "<ns prefix=String"
                    + "         name=http://www.melmetro.com/formatters/string />"
                    + "<output desc='The result of base-64 encoding.'/></rsb:info>";
        }
        /// <summary>
        /// An empty or null value short-circuits to an empty string instead of being encoded.
        /// </summary>
        public override string Evaluate(string val, string[] parameters)
        {

            if (!CoreHelpers.IsNullOrEmpty(val))
            {
                return CoreHelpers.EncodeUtf8Base64(val);
            }
            else
            {
                return "";
            }
        }
    }

    class CapitalizeFormatter : SingleValueFormatterBase, IFormatter
    {

        public String GetInfo()
        {
            return "<rsb:info title='[rss:attr | capitalize()]' desc='Returns the original attribute value with only its first character capitalized.'>"
                    + "<ns prefix=String"
                    + "         name=http://www.melmetro.com/formatters/string />"
                    + "<output desc='The attribute value with its first letter capitalized.'/></rsb:info>";
        }

        /// <summary>
        /// Only a first character that is a letter is upper-cased; the rest of the string is left
        /// as it was. For example, "élan" gives "Élan", while "1st" stays "1st".
        /// </summary>
        public override string Evaluate(string val, string[] parameters)
        {
            if (!CoreHelpers.IsNullOrEmpty(val))
            {
                char c = val[0];
                if (Char.IsLetter(c))
                {
                    c = Char.ToUpper(c);
                }
                return c + StringUtil.Substring(val, 1);
            }
            else
            {
                return "";
            }
        }
    }

    class CapitalizeAllFormatter : SingleValueFormatterBase, IFormatter
    {
        public String GetInfo()
        {
            return "<rsb:info title='[rss:attr | capitalizeall()]' desc='Returns the original attribute value with the first character of all words capitalized.'>"
                    + "<ns prefix=String"
                    + "         name=http://www.melmetro.com/formatters/string />"
                    + "<output desc='The attribute value with the first letter of all words capitalized.'/></rsb:info>";
        }

        /// <summary>
        /// l marks that the next letter should be upper-cased. It starts true, is cleared by the
        /// first letter found, and is set again after a space, period, double quote, CR or LF.
        /// Non-letters do not clear it, so "a (b" gives "A (B" and "1st" gives "1St".
        /// </summary>
        public override string Evaluate(string val, string[] parameters)
        {

            if (!CoreHelpers.IsNullOrEmpty(val))
            {
                TextBuilder sb = new TextBuilder();
                char[] charVal = val.ToCharArray();
                bool l = true;
                for (int q = 0; q < charVal.Length; q++)
                {
                    char c = charVal[q];
                    if (l && Char.IsLetter(c))
                    {
                        sb.Append(Char.ToUpper(c));
                        l = false;
                    }
                    else
                    {
                        sb.Append(c);
                    }
                    if (c == ' ' || c == '.' || c == '\"' || c == '\r' || c == '\n')
                    {
                        l = true;
                    }
                }
                return sb.ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
