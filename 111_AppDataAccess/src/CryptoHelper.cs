using System;

using System.Text;

using System.Security.Cryptography;


using System.Security.Principal;


namespace App.DataAccess
{
    /// <summary>
    /// Provides a method to decrypt data using the AES algorithm in ECB mode.
    /// The encoding scheme of the input is Base64.
    /// </summary>
    internal class CryptoHelper
    {
        /// <summary>
        /// Decrypt a Base64 value using the password as key
        /// </summary>
        public static byte[] Decrypt(string password, string value)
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
                byte[] key = System.Text.Encoding.UTF8.GetBytes(password);

                using (System.Security.Cryptography.AesCryptoServiceProvider aes =
                    new System.Security.Cryptography.AesCryptoServiceProvider())
                {

                // Set the basic cypher parameters
                aes.Key = key;

                aes.Mode = System.Security.Cryptography.CipherMode.ECB;

                aes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

                // Perform the cypher operations
                using (System.Security.Cryptography.ICryptoTransform decryptor = aes.CreateDecryptor())
                {

                byte[] encrypted = System.Convert.FromBase64String(value);

                byte[] decrypted = decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);

                byte[] result = decrypted;

                return result;
                }
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Unable to decrypt value: " + ex.Message);
            }
        }

        /// <summary>
        /// A pad a string by filling with a determined character until a pattern is reached
        /// </summary>
        public static string PadToLength(string text, char padding, int length)
        {
            string padded = text;

            for (int index = text.Length; index < length; index++)
            {
                padded += padding;
            }

            String result;

            return result = padded;
        }
    }

}
