/*
 * Static crypto helpers. e encrypts with AES using a password padded to a 16-byte key. d and O
 * compute a SHA-1 hash and an HMAC-SHA1. s and M encrypt and decrypt with Rijndael in CBC mode: s
 * returns Base64 of the IV followed by the ciphertext, and M expects the decoded bytes with a
 * 16-byte IV first.
 */
using System;
using System.Security.Cryptography;

namespace alreza
{
	internal class bpK
	{
		public static string e(string password, byte[] data)
		{
			// The key must be exactly 16 bytes in UTF-8, so a longer password is refused and a
			// shorter one is padded with spaces.
			if (System.Text.Encoding.UTF8.GetByteCount(password) > 16)
				throw new Exception("The password of encrypt should be less than 16 bit.");
			if (System.Text.Encoding.UTF8.GetByteCount(password) < 16)
				password = bpK.j(password, ' ', password.Length + 16 - System.Text.Encoding.UTF8.GetByteCount(password));
			try {
				byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes (password);
				using (AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider ()) {
				aesCryptoServiceProvider.Key = keyBytes;
				aesCryptoServiceProvider.Mode = CipherMode.ECB;
				aesCryptoServiceProvider.Padding = PaddingMode.PKCS7;
				using (ICryptoTransform encryptor = aesCryptoServiceProvider.CreateEncryptor ()) {
				byte[] encrypted = encryptor.TransformFinalBlock (data, 0, data.Length);
				return Convert.ToBase64String (encrypted, 0, encrypted.Length);
				}
				}
			} catch (Exception ex) {
				throw new Exception ("Unable to decrypt value: " + ex.Message);
			}
		}

		public static byte[] d(byte[] data)
		{
			byte[] result;
			try {
				SHA1 sHA = new SHA1CryptoServiceProvider ();
				result = sHA.ComputeHash (data);
			} catch (Exception) {
				throw new Exception ("Hash SHA1 data failed,");
			}
			return result;
		}

		public static byte[] O(byte[] data, byte[] key)
		{
			byte[] result;
			try {
				// The second argument selects the managed SHA-1 implementation inside HMACSHA1.
				HMACSHA1 hMACSHA = new HMACSHA1 (key, true);
				result = hMACSHA.ComputeHash (data);
			} catch (Exception) {
				throw new Exception ("Hash SHA1 data failed,");
			}
			return result;
		}

		public static string s(byte[] data, byte[] iv, byte[] key)
		{
			try {
				RijndaelManaged rijndaelManaged = new RijndaelManaged ();
				rijndaelManaged.IV = iv;
				rijndaelManaged.Key = key;
				rijndaelManaged.Mode = CipherMode.CBC;
				rijndaelManaged.Padding = PaddingMode.PKCS7;
				ICryptoTransform encryptor = rijndaelManaged.CreateEncryptor ();
				byte[] encrypted = encryptor.TransformFinalBlock (data, 0, data.Length);
				byte[] combined = null;
				// The IV is put in front of the ciphertext so that M can skip it; the result is
				// then Base64 encoded.
				combined = new byte[encrypted.Length + iv.Length];
				System.Buffer.BlockCopy (iv, 0, combined, 0, iv.Length);
				System.Buffer.BlockCopy (encrypted, 0, combined, iv.Length, encrypted.Length);
				return Convert.ToBase64String (combined);
			} catch (Exception ex) {
				throw new Exception ("Unable to decrypt value: " + ex.Message);
			}
		}

		public static string M(byte[] data, byte[] iv, byte[] key)
		{
			try {
				RijndaelManaged rijndaelManaged = new RijndaelManaged ();
				rijndaelManaged.IV = iv;
				rijndaelManaged.Key = key;
				rijndaelManaged.Mode = CipherMode.CBC;
				rijndaelManaged.Padding = PaddingMode.PKCS7;
				ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor ();
				// The first 16 bytes are skipped as the IV prefix written by s; the iv argument is
				// what actually sets up decryption, so callers pass that same prefix.
				byte[] decrypted = decryptor.TransformFinalBlock (data, 16, data.Length - 16);
				return System.Text.Encoding.UTF8.GetString (decrypted);
			} catch (Exception ex) {
				throw new Exception ("Unable to decrypt value: " + ex.Message);
			}
		}

		/// <summary>
		/// Appends padChar until the string is length characters long; a string already that long
		/// or longer is returned unchanged.
		/// </summary>
		public static string j(string value, char padChar, int length)
		{
			string text = value;
			int num = value.Length;
			while (num < length) {
				text += padChar;
				num++;
			}
			return text;
		}
	}
}
