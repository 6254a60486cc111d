/*
 * Converts managed values into byte layouts for a native boundary and back. Timestamps become
 * fixed 16-digit strings, and structs become raw marshalled bytes. Strings become ASCII
 * null-terminated byte arrays, so characters outside ASCII turn into '?'. Struct conversion copies
 * through a temporary unmanaged buffer sized by SizeOf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Globalization;

namespace BrariTo.Interop
{
	public static class RecorderInteropHelper
	{
		/// <summary>
		/// Year, month, day, 24-hour hour, minute, second, then hundredths of a second, always in
		/// the invariant culture.
		/// </summary>
		const string ExtDandTFormat = "yyyyMMddHHmmssff";

		public const int ExtDandTLength = 17;

		public static string DateTimeToExtDandT(DateTime dateTime)
		{
			var culture = CultureInfo.InvariantCulture;
			string result = dateTime.ToString(ExtDandTFormat, culture);
			return result;
		}

		public static DateTime ExtDandTToDateTime(this string extDandT)
		{
			var culture = CultureInfo.InvariantCulture;
			// Input must match the format exactly; anything else throws FormatException.
			DateTime result = DateTime.ParseExact(extDandT, ExtDandTFormat, culture);
			return result;
		}

		public static byte[] StructToByteArray<T>(this T obj) where T : struct
		{
			int size = SizeOf<T>();
			byte[] byteArray = new byte[size];

			// allocate the pointer
			IntPtr ptr = Marshal.AllocHGlobal(size);

			// Store the struct into the array
			Marshal.StructureToPtr(obj, ptr, false);

			// Create the byte array
			Marshal.Copy(ptr, byteArray, 0, size);

			// Free the pointer
			Marshal.FreeHGlobal(ptr);

			// Return the array
			return byteArray;
		}

		public static T ByteArrayToStruct<T>(this byte[] bytearray) where T : struct
		{
			T p = new T();
			int size = SizeOf<T>();

			// A zero size returns default(T). Otherwise the array must hold at least size bytes,
			// or Marshal.Copy throws.
			if (size != 0)
			{
				IntPtr ptr = Marshal.AllocHGlobal(size);
				try
				{
					Marshal.Copy(bytearray, 0, ptr, size);
					p = (T)Marshal.PtrToStructure(ptr, typeof(T));
				}
				finally
				{
					Marshal.FreeHGlobal(ptr);
				}
			}

			return p;
		}

		public static T ByteArrayToStruct<T>(this byte[] byteArray, int offset) where T : struct
		{
			var bytesOfStruct = byteArray
				.Skip(offset)
				.Take(byteArray.Length - offset)
				.ToArray();

			T s = ByteArrayToStruct<T>(bytesOfStruct);
			return s;
		}

		public static int SizeOf<T>() where T : struct
		{
			return SizeOf(typeof(T));
		}

		public static int SizeOf(Object obj)
		{
			return SizeOf(obj.GetType());
		}

		public static int SizeOf(Type type)
		{
			int size = 0;
			// An explicit layout with a declared Size uses that Size. With Size 0, and for other
			// layouts, the marshalled size is used.
			if (type.StructLayoutAttribute.Value == System.Runtime.InteropServices.LayoutKind.Explicit)
			{
				size = type.StructLayoutAttribute.Size;
				if (size == 0)
				{
					size = Marshal.SizeOf(type);
				}
			}
			else
			{
				var t = Marshal.SizeOf(type);
				size = t;
			}
			return size;
		}

		public static byte[] StringToCString(this string str)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(str);
			// create a new null terminated byte array
			// and copy the ascii bytes... byte array contains
			// 0s by default...
			byte[] cstr = new byte[bytes.Length + 1];
			Array.Copy(bytes, cstr, bytes.Length);
			cstr[cstr.Length - 1] = 0;
			return cstr;
		}

		public static byte[] TruncateStringToNullTerminatedByteArray(string str, int truncatedByteLength)
		{
			if (truncatedByteLength <= 0)
			{
				return new byte[0];
			}

			// Null or empty input gives a single zero byte. A non-positive limit gives an empty
			// array with no terminator.
			if (string.IsNullOrEmpty(str))
            {
				return new byte[1];
			}

			var asciiBytes = Encoding.ASCII.GetBytes(str);

			// The limit counts content bytes only, so the result is one byte longer: ("hello", 3)
			// gives h, e, l, 0.
			if(truncatedByteLength > asciiBytes.Length)
            {
				truncatedByteLength = asciiBytes.Length;
			}

			var cstr = new byte[truncatedByteLength + 1];
			Array.Copy(asciiBytes, cstr, truncatedByteLength);
			cstr[cstr.Length - 1] = 0;

			return cstr;
		}

		public static string CStringToString(byte[] cstr)
		{
			// Decoding stops at the first zero byte; with no zero byte, the whole array is
			// decoded.
			var cstrContentOnlyBytes = cstr
				.TakeWhile(c => c != 0)
				.ToArray();

			string result = Encoding.ASCII.GetString(cstrContentOnlyBytes);
			return result;
		}

		public static string CStringToString(byte[] cstr, int offset)
		{
			byte[] subArray = cstr
				.Skip(offset)
				.Take(cstr.Length - offset)
				.ToArray();

			return CStringToString(subArray);
		}

		public static byte[] StringsToDoubleNullTerminated(int maxLength, params string[] strings)
		{
			var retval = new byte[maxLength];
			int runningTotalLength = 0;

			foreach (var s in strings)
			{
				var cStr = RecorderInteropHelper.StringToCString(s);

				// will we overrun the buffer?
				var remainingByteLength = retval.Length - 1 - runningTotalLength;
				if (cStr.Length > remainingByteLength)
				{
					cStr = RecorderInteropHelper.TruncateStringToNullTerminatedByteArray(s, remainingByteLength - 1);
				}

				cStr.CopyTo(retval, runningTotalLength);

				runningTotalLength += cStr.Length;

				// will we overrun the buffer?
				if (runningTotalLength >= maxLength - 1)
				{
					runningTotalLength = maxLength - 1;
					break;
				}
			}

			// we know that length is atleast 1 character long
			if (runningTotalLength >= 0)
			{
				retval[runningTotalLength] = 0; // last byte already set
			}               // 0 due to array initialization,
							// adding for clarity/future-proofing

			return retval;
		}
	}
}
