/*
 * Computes an HMAC-SHA256 of data keyed by key, turning any failure into a plain Exception with a
 * fixed message.
 */
using System;
namespace dno160F {
  class Nwg {
    public static byte[] A(byte[] data, byte[] key) {
      {
        try {
          using (System.Security.Cryptography.HMACSHA256 hmac = new System.Security.Cryptography.HMACSHA256(key))
          return hmac.ComputeHash(data);
        }
        catch (System.Exception) {
          throw new Exception("Hash SHA256 data failed,");
        }
      }
    }
  }
}
