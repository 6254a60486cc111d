/*
 * Wraps the kernel32 private profile (INI file) functions. There are raw P/Invoke declarations,
 * which marshal strings as ANSI by default. Two managed overloads handle the buffers. One reads a
 * single value into unmanaged memory. The other reads a whole section into a pinned byte array and
 * splits it into its lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using BrariTo.Extensions;

namespace BrariTo
{
  public static class Windows
  {
     #region ini manipulation

    [DllImport("kernel32.dll")]
    public static extern bool WritePrivateProfileSection(
       string lpAppName,
       string lpString,
       string lpFileName);

    [DllImport("kernel32.dll")]
    public static extern uint GetPrivateProfileSection(
       string lpAppName,
       IntPtr lpReturnedString,
       uint nSize,
       string lpFileName);

    [DllImport("kernel32.dll")]
    public static extern uint GetPrivateProfileString(
       string lpAppName,
       string lpKeyName,
       string lpDefault,
       IntPtr lpReturnedString,
       uint nSize,
       string lpFileName);

    /// <summary>
    /// Managed wrapper that allocates native memory, lets the API fill it, and copies out the text
    /// as an ANSI string.
    /// </summary>
    public static string GetPrivateProfileString(string appName, string keyName, string defaultString, string fileName)
    {
      string result = string.Empty;
      uint bufferSize = 2048;

      IntPtr buffer = Marshal.AllocHGlobal((int)bufferSize * 2);
      // bufferSize is the capacity handed to the API. A zero return means nothing was copied, and
      // the result stays empty.
      uint resultLength = Windows.GetPrivateProfileString(appName, keyName, defaultString, buffer, bufferSize, fileName);
      if (resultLength != 0)
        result = Marshal.PtrToStringAnsi(buffer);
      // The buffer is freed only after its text has been copied into a managed string.
      Marshal.FreeHGlobal(buffer);

      return result;
    }

    [DllImport("kernel32.dll")]
    public static extern uint GetPrivateProfileInt(
       string lpAppName,
       string lpKeyName,
       Int32 nDefault,
       string lpFileName);

    [DllImport("kernel32.dll")]
    public static extern bool WritePrivateProfileString(
       string lpAppName,
       string lpKeyName,
       string lpString,
       string lpFileName);

    //
    // retrieve a list of keys in the specified ini section
    //
    public static unsafe string[] GetPrivateProfileSection(string appName, string fileName, int sectionLength)
    {
      string[] sectionEntries = null;
      byte[] bytes = new byte[sectionLength];
      uint bytesReturned = 0;

      // fixed pins the array so the native call can write into it directly, which is why the
      // method is marked unsafe.
      fixed (byte* fixedBytes = bytes)
      {
        bytesReturned = Windows.GetPrivateProfileSection(appName, (IntPtr)fixedBytes, (uint)sectionLength, fileName);
      }

      // A return of zero bytes gives an empty array rather than null.
      if (bytesReturned == 0)
      {
        sectionEntries = new string[0];
      }
      else
      {
        List<string> allstrings = new List<string>();

        // 'split' the buffer using \0 as the delim
        IEnumerable<IEnumerable<byte>> splitargs = bytes.Take((int)bytesReturned).Split(b => b == 0, false);
        // Only the first bytesReturned bytes are split. Each piece is one line of the section,
        // decoded as ASCII.
        foreach (IEnumerable<byte> arg in splitargs)
        {
          allstrings.Add(System.Text.Encoding.ASCII.GetString(arg.ToArray()));
        }

        sectionEntries = allstrings.ToArray();
      }
      return sectionEntries;
    }

    #endregion
  }
}
