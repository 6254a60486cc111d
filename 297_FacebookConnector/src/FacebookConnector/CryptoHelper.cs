/*
 * Turns a Base64 string into plaintext bytes with Rijndael in ECB mode and PKCS7 padding. The key
 * is the password's UTF-8 bytes, and PadRight pads it with spaces to exactly 16 bytes first.
 */
using System;
using System.Security.Cryptography;
using System.Text;
namespace FacebookConnector
{
    internal class CryptoHelper
    {
        public static byte[] Decrypt(string password, string value)
        {
            // Passwords over 16 UTF-8 bytes are rejected before any key is built.
            bool ok = System.Text.Encoding.UTF8.GetByteCount(password) <= 16;
            if (!ok)
            {
                throw new System.Exception("The password of decrypt should be less than 16 bit.");
            }
            ok = System.Text.Encoding.UTF8.GetByteCount(password) < 16;
            if (ok)
            {
                // The target length counts characters but the gap is measured in bytes, so
                // multi-byte text still ends at 16 bytes. For "abc", 3 chars and 3 bytes give
                // 3+16-3 = 16 chars. For "é", 1 char and 2 bytes give 1+16-2 = 15 chars, so 14
                // spaces plus 2 bytes make 16 bytes.
                password = PadRight(password, ' ', password.Length + 16 - System.Text.Encoding.UTF8.GetByteCount(password));
            }
            byte[] keyBytes;
            RijndaelManaged cipher;
            ICryptoTransform decryptor;
            byte[] input;
            byte[] output;
            try
            {
                keyBytes = System.Text.Encoding.UTF8.GetBytes(password);
                cipher = new System.Security.Cryptography.RijndaelManaged();
                cipher.Key = keyBytes;
                cipher.Mode = System.Security.Cryptography.CipherMode.ECB;
                cipher.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                decryptor = cipher.CreateDecryptor();
                input = System.Convert.FromBase64String(value);
                output = decryptor.TransformFinalBlock(input, 0, input.Length);
                return output;
            }
            catch (System.Exception ex)
            {
                // Bad Base64, a wrong key or bad padding all end up here and are rethrown as a
                // plain Exception that keeps only the inner message.
                throw new System.Exception("Unable to decrypt value: " + ex.Message);
            }
        }

        /// <summary>
        /// Appends padChar until the character count reaches length. A length at or below
        /// text.Length returns text unchanged.
        /// </summary>
        public static string PadRight(string text, char padChar, int length)
        {
            string padded = text;
            int count = text.Length;

            while (count < length)
            {
                padded = padded + padChar;
                count++;
            }
            string result = padded;
            return result;
        }
    }
}
