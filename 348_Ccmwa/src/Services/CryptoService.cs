/*
 * Generates a random salt: 16 bytes from the framework's cryptographic random generator, returned
 * as a Base64 string.
 */
using Ccmwa.Common;
using Ccmwa.Properties;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Text;
using System.Web;

namespace Ccmwa.Services
{
    public class CryptoService : ICryptoService
    {
        #region ICryptoService Members

        public string CreateSalt()
        {
            byte[] data = new byte[0x10];
            using (System.Security.Cryptography.RNGCryptoServiceProvider provider = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                provider.GetBytes(data);
                // Sixteen bytes always encode to 24 Base64 characters, the last two being padding.
                return Convert.ToBase64String(data);
            }
        }
        #endregion
    }
}
