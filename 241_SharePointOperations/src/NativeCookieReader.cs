/*
 * Reads the cookies WinINet holds for a URL through InternetGetCookieEx, retrying once with a
 * resized buffer, and returns null if that retry is not possible or also fails.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SharePointOperations {
  static class NativeCookieReader
  {
    [DllImport("wininet.dll", SetLastError = true)]
    static extern bool InternetGetCookieEx(
        string url,
        string cookieName,
        StringBuilder cookieData,
         ref int size,
        Int32 flags,
        IntPtr pReserved);


    public static string GetCookieString(string uri)
    {
      int cookieFlags = 0x2000;

      int cookieSize = 512;
      var cookieData = new StringBuilder(cookieSize);
      // After a failed call, cookieSize is used as the new buffer size; a negative value returns
      // null without retrying.
      if (!InternetGetCookieEx(uri, null, cookieData, ref cookieSize, cookieFlags, IntPtr.Zero))
      {
        if (cookieSize >= 0)
          cookieData = new StringBuilder(cookieSize);
        else
          return null;

        if (!InternetGetCookieEx(uri, null, cookieData, ref cookieSize, cookieFlags, IntPtr.Zero))
          return null;
      }

      return cookieData.ToString();

    }
  }
}
