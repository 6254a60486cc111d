/*
 * Wraps AES-128 encryption in two modes and SHA-1 digests as static helpers. The ECB pair turns a
 * password string into exactly 16 UTF-8 bytes using PadToLength and exchanges ciphertext as Base64
 * text. The CBC pair puts the IV in front of the ciphertext when encrypting and skips those first
 * 16 bytes when decrypting. Failures inside the try blocks are rethrown as a plain Exception with
 * a fixed message.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace CertificateValidation
{

    internal class CryptoHelper
    {
        public static String EncryptAesEcb(String password, byte[] data)
        {
            // The key must fit in 16 UTF-8 bytes, the AES-128 key size. Bytes are counted rather
            // than characters, because a non-ASCII character takes two or more bytes.
            if (System.Text.Encoding.UTF8.GetByteCount(password) > 16)
            {
                throw new Exception("The password of encrypt should be less than 16 bit.");
            }

            if (System.Text.Encoding.UTF8.GetByteCount(password) < 16)
            {
                // Spaces are one UTF-8 byte each, so the target character length adds exactly the
                // missing byte count. For example, "é" (1 char, 2 bytes) gets a target of 1 + 16 -
                // 2 = 15 characters, that is 14 spaces, giving 16 bytes.
                password = PadToLength(password, ' ', password.Length + 16 - System.Text.Encoding.UTF8.GetByteCount(password));
            }

            try
            {
                byte[] bKey = System.Text.Encoding.UTF8.GetBytes(password);

                RijndaelManaged rij = new RijndaelManaged();

                rij.Key = bKey;
                rij.Mode = CipherMode.ECB;
                rij.Padding = PaddingMode.PKCS7;

                ICryptoTransform ict = rij.CreateEncryptor();

                // PKCS7 padding accepts data of any length, including zero, and always yields a
                // whole number of 16-byte blocks.
                byte[] encrypt = ict.TransformFinalBlock(data, 0, data.Length);

                return Convert.ToBase64String(encrypt, 0, encrypt.Length);
            }
            catch (Exception e)
            {
                throw new Exception("Unable to decrypt value: " + e.Message);
            }
        }

        public static byte[] ComputeSha1(byte[] data)
        {
            try
            {
                System.Security.Cryptography.SHA1 mHAsHany = new
                    System.Security.Cryptography.SHA1CryptoServiceProvider();
                // Returns the 20-byte SHA-1 digest. The inner exception is dropped, so callers see
                // only the fixed message.
                return mHAsHany.ComputeHash(data);
            }
            catch (System.Exception)
            {
                throw new Exception("Hash SHA1 data failed,");
            }
        }

        public static byte[] ComputeHmacSha1(byte[] data, byte[] key)
        {
            try
            {
                // The second argument selects the managed SHA-1 implementation inside HMAC.
                HMACSHA1 hac = new HMACSHA1(key, true);
                return hac.ComputeHash(data);
            }
            catch (System.Exception)
            {
                throw new Exception("Hash SHA1 data failed,");
            }
        }

        public static byte[] DecryptAesEcb(String password, String encoded)
        {
            if (System.Text.Encoding.UTF8.GetByteCount(password) > 16)
            {
                throw new Exception("The password of decrypt should be less than 16 bit.");
            }

            if (System.Text.Encoding.UTF8.GetByteCount(password) < 16)
            {
                password = PadToLength(password, ' ', password.Length + 16 - System.Text.Encoding.UTF8.GetByteCount(password));
            }

            try
            {
                byte[] bKey = System.Text.Encoding.UTF8.GetBytes(password);

                RijndaelManaged rij = new RijndaelManaged();

                rij.Key = bKey;
                rij.Mode = CipherMode.ECB;
                rij.Padding = PaddingMode.PKCS7;


                ICryptoTransform ict = rij.CreateDecryptor();

                // The input must be Base64 of ciphertext made with the same padded password.
                // Invalid Base64 or a padding failure is wrapped by the catch below.
                byte[] encrypted = Convert.FromBase64String(encoded);
                byte[] original = ict.TransformFinalBlock(encrypted, 0, encrypted.Length);
                return original;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to decrypt value: " + e.Message);
            }
        }

        public static String EncryptAesCbc(byte[] data, byte[] iv, byte[] key)
        {
            try
            {
                RijndaelManaged rij = new RijndaelManaged();

                rij.IV = iv;
                rij.Key = key;
                rij.Mode = CipherMode.CBC;
                rij.Padding = PaddingMode.PKCS7;

                ICryptoTransform ict = rij.CreateEncryptor();

                byte[] encrypt = ict.TransformFinalBlock(data, 0, data.Length);


                byte[] en = null;

                // The layout is IV followed by ciphertext. A 16-byte IV and 32 bytes of ciphertext
                // give 48 bytes before Base64 encoding.
                en = new byte[encrypt.Length + iv.Length]; 
                System.Buffer.BlockCopy(iv, 0, en, 0, iv.Length);
                System.Buffer.BlockCopy(encrypt, 0, en, iv.Length, encrypt.Length);
                
                return Convert.ToBase64String(en);
            }
            catch (Exception e)
            {
                throw new Exception("Unable to decrypt value: " + e.Message);
            }
        }

        public static String DecryptAesCbc(byte[] data, byte[] iv, byte[] key)
        {
            try
            {

                RijndaelManaged rij = new RijndaelManaged();
                rij.IV = iv;
                rij.Key = key;
                rij.Mode = CipherMode.CBC;
                rij.Padding = PaddingMode.PKCS7;

                ICryptoTransform ict = rij.CreateDecryptor();
                // Skips the first 16 bytes, the IV prefix written by EncryptAesCbc, and decrypts
                // the rest using the iv argument. data is raw bytes, so a Base64 result from
                // EncryptAesCbc must be decoded first.
                byte[] original = ict.TransformFinalBlock(data, 16, data.Length - 16);

                return Encoding.UTF8.GetString(original);
            }
            catch (Exception e)
            {
                throw new Exception("Unable to decrypt value: " + e.Message);
            }
        }

        /// <summary>
        /// Appends padding until the string reaches length characters, counting characters, not
        /// bytes. A string already that long or longer comes back unchanged.
        /// </summary>
        public static String PadToLength(String value, char padding, int length)
        {
            String padded = value;
            int count = value.Length;
            while (count < length)
            {
                padded = padded + padding;
                count += 1;
            }
            return padded;
        }
    }

}
