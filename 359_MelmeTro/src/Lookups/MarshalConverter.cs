using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Lookups
{
    /// <summary>
    /// Utility class; converts between .Net values and the raw byte buffers
    /// which are exchanged with SAP.
    /// </summary>
    internal sealed class MarshalConverter
    {

        /// <summary>
        /// Reverse the order of array "buffer". Initial array is changed.
        /// </summary>
        /// <param name="buffer">Array of bytes to be reversed (Input&Output)</param>
        /// <param name="offset">start offset</param>
        /// <param name="count">count of bytes, that must be reorded, starting from "offset" position</param>
        /// <returns>Revers array (at the same reference)</returns>
        static private byte[] reverse(byte[] buffer, int offset, int count)
        {
            Array.Reverse(buffer, offset, count);
            return buffer;
        }

        /// <summary>
        /// Compacts an array of byte pairs into single bytes. For each pair either the
        /// first or the second byte is kept, depending on the byte format.
        /// Initial array is changed.
        /// </summary>
        /// <param name="buffer">Byte array, which will be compacted</param>
        /// <param name="count">Count of bytes in input array (buffer), which will be compacted</param>
        /// <param name="byteFormat">0 - keep the first byte of each pair, otherwise keep the second one</param>
        /// <param name="firstByte">Is first byte format; if not, only half of count is compacted.</param>
        /// <returns>0</returns>
        static public int CompactBytes(byte[] buffer, int count, int byteFormat, bool firstByte)
        {
            // When firstByte is false only count/2 bytes are produced, so callers pass the full
            // pair count; with true, count is the number of output bytes. Example: count 8,
            // firstByte false gives 4 output bytes.
            if (!firstByte)
                count /= 2; // if not first, shift bytes for n/2 bytes.

            // Compaction runs in place from the front; reading index i*2 or i*2+1 is never behind
            // the write index i, so no unread byte is overwritten. The buffer must hold at least
            // 2*count bytes (after any halving).
            for (int i = 0; i < count; i++)
            {
                if (byteFormat == 0)
                {
                    buffer[i] = buffer[i * 2];     // First byte in pair.
                }

                else
                {
                    // byteFormat is tested only for 0; any other value keeps the second byte of
                    // each pair.
                    buffer[i] = buffer[i * 2 + 1]; // Second byte
                }
            }
            return 0;
        }

        /// <summary>
        /// Expands an array of bytes into byte pairs. Each byte is written either as the
        /// first or as the second byte of its pair, the other byte of the pair is set to 0.
        /// Initial array is changed.
        /// </summary>
        /// <param name="buffer">Byte array, which will be converted</param>
        /// <param name="count">Count of bytes in input array (buffer), which will be converted</param>
        /// <param name="byteFormat">0 - value in the first byte of each pair, otherwise in the second one</param>
        /// <returns>0</returns>
        static public int ExpandBytes(byte[] buffer, int count, int byteFormat)
        {
            // A copy is needed because the expansion writes two bytes per input byte and would
            // overwrite input bytes not yet read. The buffer must already be at least 2*count
            // long.
            byte[] buffer1 = new byte[count]; // create a new temporary array
            // copy array
            for (int i = 0; i < count; i++)
            {
                buffer1[i] = buffer[i];
            }

            // convert all of bytes

            for (int i = 0; i < count; i++)
            {

                if (byteFormat == 0)
                {
                    // First byte in pair.
                    buffer[i * 2] = buffer1[i];
                    buffer[i * 2 + 1] = 0;

                }
                else
                {
                    // Second byte in pair.
                    buffer[i * 2 + 1] = buffer1[i];
                    // The zero byte of the pair is written explicitly, so stale data in the upper
                    // half of the buffer never survives.
                    buffer[i * 2] = 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// This method gets 4 byte from source byte array, combines it into integer and
        /// returns this number.
        /// </summary>
        /// <param name="buffer">Source byte array</param>
        /// <param name="byteFormat">Bytes format of the source</param>
        /// <returns>Integer number</returns>
        static public int ReadInt(byte[] buffer, int byteFormat)
        {
            return ReadIntEx(buffer, byteFormat, false);
        }

        /// <summary>
        /// This method gets 4 bytes from source byte array, combines it into integer and
        /// returns this number. Please, take attention to the third parameter.
        /// </summary>
        /// <param name="buffer">Source byte array</param>
        /// <param name="byteFormat">Bytes format of the source</param>
        /// <param name="firstByte">true - array of bytes in "first byte" format, false - default format</param>
        /// <returns>Integer number</returns>
        static public int ReadIntEx(byte[] buffer, int byteFormat, bool firstByte)
        {
            // In firstByte format the 8 incoming bytes are first reduced in place to the 4 value
            // bytes, so the caller's buffer is modified.
            if (firstByte == true)
            {
                CompactBytes(buffer, 4, byteFormat, true);
            }

            // The byte order flag passed on is true only for byteFormat 0; every other value reads
            // the opposite order.
            return AbapStrings.X(buffer, 0, 4, byteFormat == 0);
        }

        /// <summary>
        /// This method gets 2 byte from source byte array, combines it into Int16 value and
        /// returns this number.
        /// </summary>
        /// <param name="buffer">Source byte array</param>
        /// <param name="byteFormat">Bytes format of the source</param>
        /// <returns>Short number</returns>
        static public int ReadShort(byte[] buffer, int byteFormat)
        {
            return ReadShortEx(buffer, byteFormat, false);
        }

        /// <summary>
        /// This method gets 2 bytes from source byte array, combines it into Int16 value
        /// and returns this number. Please, take attention to the third parameter.
        /// </summary>
        /// <param name="buffer">Source byte array</param>
        /// <param name="byteFormat">Bytes format of the source</param>
        /// <param name="firstByte">true - array of bytes in "first byte" format, false - default format</param>
        /// <returns>Short number</returns>
        static public Int16 ReadShortEx(byte[] buffer, int byteFormat, bool firstByte)
        {
            if (firstByte == true)
            {
                CompactBytes(buffer, 2, byteFormat, true);
            }

            return (Int16)AbapStrings.X(buffer, 0, 2, byteFormat == 0);
        }

        /// <summary>
        /// Convert one byte to integer.
        /// </summary>
        /// <param name="buffer">Source byte array</param>
        /// <param name="byteFormat">Bytes format of the source</param>
        /// <returns>Integer number in .NET format</returns>
        static public int ReadByte(byte[] buffer, int byteFormat)
        {
            return ReadByteEx(buffer, byteFormat, false);
        }

        /// <summary>
        /// Convert one byte to integer. Please, take attention to the third parameter.
        /// </summary>
        /// <param name="buffer">Source byte array</param>
        /// <param name="byteFormat">Bytes format of the source</param>
        /// <param name="firstByte">true - array of bytes in "first byte" format, false - default format</param>
        /// <returns>Integer number in .NET format</returns>
        static public byte ReadByteEx(byte[] buffer, int byteFormat, bool firstByte)
        {
            if (firstByte == true)
            {
                CompactBytes(buffer, 1, byteFormat, true);
            }

            // A single byte has no order, so true is always passed regardless of byteFormat.
            return (byte)AbapStrings.X(buffer, 0, 1, true);
        }

        /// <summary>
        /// Converts 8 bytes to double value. If the byte format equals 1 the bytes are
        /// reversed before the conversion.
        /// </summary>
        /// <param name="buffer">Source byte array</param>
        /// <param name="byteFormat">Bytes format of the source</param>
        /// <returns>double-precision floating-point number in .NET format</returns>
        static public double ReadDouble(byte[] buffer, int byteFormat)
        {
            return ReadDoubleEx(buffer, byteFormat, false);
        }

        /// <summary>
        /// Converts 8 bytes to double value. If the byte format equals 1 the bytes are
        /// reversed before the conversion. Please, take attention to the third parameter.
        /// </summary>
        /// <param name="buffer">Source byte array</param>
        /// <param name="byteFormat">Bytes format of the source</param>
        /// <param name="firstByte">true - array of bytes in "first byte" format, false - default format</param>
        /// <returns>double-precision floating-point number in .NET format</returns>
        static public double ReadDoubleEx(byte[] buffer, int byteFormat, bool firstByte)
        {
            if (firstByte == true)
            {
                CompactBytes(buffer, 8, byteFormat, true);
            }

            // Only byteFormat 1 reverses here, unlike the integer readers, which treat any nonzero
            // format alike. Reversal is in place, so the caller's buffer is changed.
            if (byteFormat == 1)
            {
                buffer = reverse(buffer, 0, 8);
            }

            // BitConverter uses the machine's byte order, so the reversal above is relative to
            // that order.
            return BitConverter.ToDouble(buffer, 0);
        }

        /// <summary>
        /// This method gets integer from buffer with index "index" from source pointer;
        /// </summary>
        /// <param name="ptr">Source pointer</param>
        /// <param name="index">Initial pointer index</param>
        /// <param name="type">Bytes format of the source</param>
        /// <param name="firstByte">is firstByte format ?</param>
        /// <returns>integer</returns>
        static public int ReadIntFromPointer(IntPtr ptr, int index, int type, bool firstByte)
        {
            int result = 0;
            byte[] buffer = null;

            // index is a character or element index, not a byte offset, in firstByte format it is
            // doubled. Example: index 3 reads bytes 6 to 13.
            if (firstByte)
            {
                //
                // In firstByte format length increased twice.
                //
                index *= 2;
                buffer = new byte[8];
            }
            else
            {
                buffer = new byte[4];
            }

            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = Marshal.ReadByte(ptr, index + i);
            }

            // The 8-byte buffer is compacted back to 4 bytes inside ReadIntEx before the value is
            // assembled.
            result = ReadIntEx(buffer, type, firstByte);

            return result;
        }

        /// <summary>
        /// This method gets char, of 2 bytes from source pointer;
        /// Always retrieves a value in Unicode.
        /// </summary>
        /// <param name="ptr">Source pointer</param>
        /// <param name="index">Initial pointer index</param>
        /// <param name="firstByte">is firstByte format ?</param>
        /// <returns>anyone char from 2 bytes</returns>
        static public char ReadCharFromPointer(IntPtr ptr, int index, bool firstByte)
        {
            char result = (char)0;
            byte[] buffer;
            char[] chars;

            //
            // Deal with at least Ansi.
            //
            if (!firstByte)
            {
                // Without firstByte, index is a byte offset and the byte is widened directly to a
                // char, so only values 0 to 255 come back.
                return (char)Marshal.ReadByte(ptr, index);
            }
            
            //
            // In firstByte format length increased twice.
            //
            index *= 2;
            
            //
            // Get the two byte.
            //
            buffer = new byte[2];
            buffer[0] = Marshal.ReadByte(ptr, index);
            // The two bytes are decoded as little-endian UTF-16, so the byteFormat of the source
            // plays no part here.
            buffer[1] = Marshal.ReadByte(ptr, index + 1);

            //
            // Convert.
            //
            chars = Encoding.Unicode.GetChars(buffer, 0, buffer.Length);
            
            //
            // Sanity
            //
            if (chars.Length > 0)
            {
                result = chars[0];
            }
            
            //
            // Done
            //
            return result;
        }

        /// <summary>
        /// Convert string value to UniCode pointer must be
        /// Free with Marshal.FreeCoTaskMem.
        /// </summary>
        /// <param name="str">source string</param>
        /// <param name="firstByte">Is first byte</param>
        /// <returns>IntPointer</returns>
        static public IntPtr AllocStringPointer(string str, bool firstByte)
        {
            IntPtr hRes = IntPtr.Zero;
            if (firstByte)
            {
                // Either allocation must be released with Marshal.FreeCoTaskMem by the caller; the
                // returned pointer is owned by the caller.
                hRes = Marshal.StringToCoTaskMemUni(str);
            }
            else
            {
                hRes = Marshal.StringToCoTaskMemAnsi(str);
            }

            return hRes;
        }

        /// <summary>
        /// Convert string pointer to string. This method ensure is
        /// firstByte or not.
        /// </summary>
        /// <param name="ptr">Source pointer</param>
        /// <param name="length">Length of Unicode or Ansi string</param>
        /// <param name="firstByte">Is FirstByte format.</param>
        /// <returns>string</returns>
        static public string ReadStringFromPointer(IntPtr ptr, int length, bool firstByte)
        {
            string result = "";

            if (firstByte)
            {
                // length counts characters, not bytes; for the Unicode case it covers 2*length
                // bytes.
                result = Marshal.PtrToStringUni(ptr, length);
            }
            else
            {
                result = Marshal.PtrToStringAnsi(ptr, length);
            }

            return result;
        }

        /// <summary>
        /// Reads "byteLength" bytes from the pointer, starting at "offset", and
        /// converts them to a string.
        /// </summary>
        /// <param name="ptr">Source pointer</param>
        /// <param name="offset">Initial pointer offset</param>
        /// <param name="byteLength">How many bytes we want to read</param>
        /// <param name="firstByte">Is FirstByte format.</param>
        /// <returns>string</returns>
        static public string ReadPointerString(IntPtr ptr, int offset, int byteLength, bool firstByte)
        {
            string str = "";
            // A zero or negative length returns an empty string without touching the pointer.
            if (byteLength > 0)
            {
                byte[] buffer = new byte[byteLength];

                for (int i = 0; i < byteLength; i++)
                {
                    buffer[i] = Marshal.ReadByte(ptr, i + offset);
                }
                str = DecodeString(buffer, 0, byteLength, firstByte);
            }

            return str;
        }
        /// <summary>
        /// This method converts integer in .NET format, to byte array in corresponding
        /// byte format. For example if parameter byteFormat equals 1 the bytes are reversed.
        /// </summary>
        /// <param name="val">Integer u want to convert</param>
        /// <param name="byteFormat">Bytes format of the consumer-application</param>
        /// <returns>array of bytes</returns>
        static public byte[] GetIntBytes(int val, int byteFormat)
        {
            return GetIntBytesEx(val, byteFormat, false);
        }

        /// <summary>
        /// This method converts integer in .NET format, to byte array in corresponding
        /// byte format (first byte format or default). For example if parameter byteFormat equals 1
        /// the bytes are reversed.
        /// </summary>
        /// <param name="val">Integer u want to convert</param>
        /// <param name="byteFormat">Bytes format of the consumer-application</param>
        /// <param name="firstByteFlag">True - use first byte format. False - default format</param>
        /// <returns>array of bytes</returns>
        static public byte[] GetIntBytesEx(int val, int byteFormat, bool firstByteFlag)
        {
            byte[] original = new byte[4];
            byte[] retarr;

            AbapStrings.I(val, original, 0, 4);

            // The reversal is applied before expansion, so byteFormat 1 reverses the value bytes
            // and then puts each into the second byte of its pair.
            if (byteFormat == 1)
            {
                original = reverse(original, 0, 4);
            }

            if (firstByteFlag == true)
            {
                // Each value byte becomes a pair. Example: 4 value bytes give an 8-byte result.
                retarr = new byte[8];

                for (int i = 0; i < original.Length; i++)
                {
                    retarr[i] = original[i];
                }
                // ExpandBytes works in place, so retarr is sized twice the value length before the
                // copy.
                ExpandBytes(retarr, 4, byteFormat);

            }
            else
            {
                retarr = original;
            }

            return retarr;
        }

        /// <summary>
        /// This method converts short (Int16) in .NET format, to byte array in corresponding
        /// byte format. For example if parameter byteFormat equals 1 the bytes are reversed.
        /// </summary>
        /// <param name="val">short value, u want to convert</param>
        /// <param name="byteFormat">Bytes format of the consumer-application</param>
        /// <returns>array of bytes</returns>
        static public byte[] GetShortBytes(Int16 val, int byteFormat)
        {
            return GetShortBytesEx(val, byteFormat, false);
        }

        /// <summary>
        /// This method converts short (Int16) in .NET format, to byte array in corresponding
        /// byte format (first byte format or default). For example if parameter byteFormat equals 1
        /// the bytes are reversed.
        /// </summary>
        /// <param name="val">short value, u want to convert</param>
        /// <param name="byteFormat">Bytes format of the consumer-application</param>
        /// <param name="firstByteFlag">True - use first byte format. False - default format</param>
        /// <returns>array of bytes</returns>
        static public byte[] GetShortBytesEx(Int16 val, int byteFormat, bool firstByteFlag)
        {
            byte[] original = new byte[2];
            byte[] retarr;

            AbapStrings.I(val, original, 0, 2);

            if (byteFormat == 1)
            {
                original = reverse(original, 0, 2);
            }

            if (firstByteFlag == true)
            {
                // 2 value bytes become 4 bytes in firstByte format.
                retarr = new byte[4];

                for (int i = 0; i < original.Length; i++)
                {
                    retarr[i] = original[i];
                }
                ExpandBytes(retarr, 2, byteFormat);

            }
            else
            {
                retarr = original;
            }

            return retarr;
        }

        /// <summary>
        /// This method converts double in .NET format, to byte array in corresponding
        /// byte format. For example if parameter byteFormat equals 1 the bytes are reversed.
        /// </summary>
        /// <param name="val">Double u want to convert</param>
        /// <param name="byteFormat">Bytes format of the consumer-application</param>
        /// <returns>array of bytes</returns>
        static public byte[] GetDoubleBytes(double val, int byteFormat)
        {
            return GetDoubleBytesEx(val, byteFormat, false);
        }

        /// <summary>
        /// This method converts double in .NET format, to byte array in corresponding
        /// byte format (first byte format or default). For example if parameter byteFormat equals 1
        /// the bytes are reversed.
        /// </summary>
        /// <param name="val">Double u want to convert</param>
        /// <param name="byteFormat">Bytes format of the consumer-application</param>
        /// <param name="firstByteFlag">True - use first byte format. False - default format</param>
        /// <returns>array of bytes</returns>
        static public byte[] GetDoubleBytesEx(double val, int byteFormat, bool firstByteFlag)
        {
            byte[] original = BitConverter.GetBytes(val);
            byte[] retarr;

            if (byteFormat == 1)
            {
                original = reverse(original, 0, 8);
            }

            if (firstByteFlag == true)
            {

                // 8 value bytes become 16 bytes in firstByte format.
                retarr = new byte[16];

                for (int i = 0; i < original.Length; i++)
                {
                    retarr[i] = original[i];
                }
                ExpandBytes(retarr, 8, byteFormat);
            }
            else
            {
                retarr = original;
            }

            return retarr;
        }

        /// <summary>
        /// This method converts a string to an array of bytes, in UniCode
        /// for the first byte format.
        /// </summary>
        /// <param name="s">String u want to convert</param>
        /// <param name="firstByte">Is first byte format</param>
        /// <returns>array of bytes</returns>
        static public byte[] GetStringBytes(string s, bool firstByte)
        {
            byte[] buff = null;
            if (firstByte == true)
            {
                // Encoding.Unicode gives 2 bytes per UTF-16 code unit, matching the doubled length
                // from GetStringLength.
                buff = Encoding.Unicode.GetBytes(s);
            }
            else
            {
                buff = AbapStrings.bW(s);
            }
            return buff;

        }

        /// <summary>
        /// This method converts array of bytes to a string, read as UniCode
        /// for the first byte format.
        /// </summary>
        /// <param name="buff">Byte buffer u want to convert</param>
        /// <param name="offset">Start offset, from which starts conversion</param>
        /// <param name="count">How many bytes we want to convert</param>
        /// <param name="firstByte">Is first byte format</param>
        /// <returns>string</returns>
        static public string DecodeString(byte[] buff, int offset, int count, bool firstByte)
        {
            string str = null;

            if (firstByte == true)
            {
                str = Encoding.Unicode.GetString(buff, offset, count);
            }
            else
            {
                str = AbapStrings.Do(buff, offset, count);
            }

            return str;
        }


        /// <summary>
        /// This method converts array of bytes to string
        /// corresponding byte format (first byte format or default) and strips
        /// everything from the first Null value on.
        /// </summary>
        /// <param name="buff">Byte buffer u want to convert</param>
        /// <param name="offset">Start offset, from which starts conversion</param>
        /// <param name="count">How many bytes we want to convert</param>
        /// <param name="firstByte">Is first byte format</param>

        static public string DecodeTrimmedString(byte[] buff, int offset, int count, bool firstByte)
        {
            // The whole count is decoded first and then cut at the first char 0, so bytes after a
            // terminator are ignored.
            string val = DecodeString(buff, offset, count, firstByte);

            for (int i = 0; i < val.Length; i++)
            {
                // With no char 0 the full decoded string is returned unchanged.
                if (val[i] == Convert.ToChar(0))
                {
                    val = AbapStrings.Ds(val, 0, i);
                    break;
                }
            }
            return val;
        }

        /// <summary>
        /// This method computes byte length of the string. First byte format requires twice
        /// more length then a default format.
        /// </summary>
        /// <param name="s">String we want to calculate</param>
        /// <param name="firstByte">Is first byte format</param>
        /// <returns>Length in bytes</returns>
        static public int GetStringLength(string s, bool firstByte)
        {
            // Counts UTF-16 code units, so a surrogate pair counts as 2 characters and 4 bytes in
            // firstByte format. s must not be null.
            int res = s.Length;
            if (firstByte == true)
            {
                res = res*2;
            }
            return res;
        }

        /// <summary>
        /// Strip any trailing whitespace from a string.
        /// </summary>
        static public string TrimTrailingBlanks(string s)
        {
            // TrimEnd with no arguments removes all trailing white space, not only blanks.
            return s.TrimEnd();
        }

        /// <summary>
        /// Convert a byte array to string and strip everything from the first null value on.
        /// </summary>
        static public string DecodeNullTerminated(byte[] s)
        {
            string t = AbapStrings.bD(s);
            for (int i = 0; i < t.Length; i++)
            {
                // Only the first null is searched; everything from it on is dropped.
                if (t[i] == Convert.ToChar(0))
                {
                    t = AbapStrings.Ds(t, 0, i);
                    break;
                }
            }
            return t;
        }

        /// <summary>
        /// Convert the text of a record to byte array.
        /// </summary>
        static public byte[] GetRecordBytes(TextBuilder record)
        {
            return AbapStrings.bA(record.bu());
        }
    }
}
