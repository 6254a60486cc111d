using System.Security.Cryptography;

namespace jaltaRen.Security.Cryptography
{
  /// <summary>
  /// Defines a hashing type
  /// </summary>
  public enum HashType : byte
  {
    /// <summary>
    /// The enum's underlying type is byte, so members are numbered implicitly from 0 to 5.
    /// Inserting a member shifts every later value.
    /// </summary>
    MD5 = 0,
    SHA1,
    SHA256,
    SHA384,
    SHA512,
    HmacSHA1
  }
}
