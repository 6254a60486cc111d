/*
 * String hashing helpers that return lowercase hex digests, two characters per byte, of the
 * string's bytes in the system default encoding.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Ccmwa.Infrastructure
{
  public static class StringExtensions
  {
    public static string ToMD5(this string value)
    {
      // Null or empty input yields null rather than a hash.
      if (String.IsNullOrEmpty(value))
      {
        return null;
      }

      using (var md5 = MD5.Create())
      {
        return String.Join("", md5.ComputeHash(Encoding.Default.GetBytes(value)).Select(b => b.ToString("x2")));
      }
    }

    public static string ToSha256(this string value, string salt)
    {
      // The salt is prepended, so "ab".ToSha256("s") hashes "sab"; a null salt concatenates as
      // empty.
      string input = salt + value;
      using (var sha256 = SHA256.Create())
      {
        return String.Join("", sha256.ComputeHash(Encoding.Default.GetBytes(input)).Select(b => b.ToString("x2")));
      }
    }
  }
}
